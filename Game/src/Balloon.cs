/*
 * Sizes a balloon sprite to a percentage of screen height. When moveAndDie is set, it floats the
 * balloon upward and destroys it once it leaves the top. ExecuteInEditMode makes Update run in the
 * editor too, so size and color edits show there.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Balloon : MonoBehaviour
{
    public UIFilledSprite sprite;
    public float speed = 10.0f;
    public float size = 10.0f;
    public bool changeSprite;
    public bool moveAndDie;

    private Vector2 screenRes = new Vector2();
    private float adjust = 1.0f;
    private float _balloonSize;

    private Transform trans;
    private Transform spriteTrans;

    // Use this for initialization
    void Start()
    {
        if (!sprite)
        {
            sprite = GetComponentInChildren<UIFilledSprite>();
            if (!sprite)
            {
                // Disabling before throwing stops Update, which uses sprite without checking it.
                this.enabled = false;
                throw new MissingReferenceException("Sprite must not be empty!");
            }
        }
        trans = transform;
        spriteTrans = sprite.transform;
        SetRandomBalloonColor();
    }

    public void SetRandomBalloonColor()
    {
        if (sprite)
        {
            var i = Random.Range(0, sprite.atlas.spriteList.Count);
            sprite.spriteName = sprite.atlas.spriteList[i].name;
            spriteTrans = sprite.transform;
        }
    }

    public void ShowHide(bool doShow)
    {
        if (sprite)
        {
            sprite.gameObject.SetActive(doShow);
        }
    }


    // Update is called once per frame
    void Update()
    {
        sprite.depth = (int) size;
        if (changeSprite)
        {
            SetRandomBalloonColor();             
            changeSprite = false;
        }
        // Scale is recomputed only on a resolution change or a new size. _balloonSize starts at 0,
        // so any nonzero size forces the first computation.
        if (Utils.IsScreenResolutionChanged(ref screenRes) || size != _balloonSize)
        {
            _balloonSize = size;
            adjust = UIRoot.GetPixelSizeAdjustment(this.gameObject);
            if (adjust < 0.1)
                adjust = 1;
            
            // Divides out the sprite's own height so the drawn height is size percent of screen
            // height: 800 px, adjust 1, size 10 and sprite height 80 give s = 1, which draws 80
            // px.
            float s = Screen.height * adjust * size / 100.0f / spriteTrans.localScale.y;
            trans.localScale = new Vector3(s, s, 1f);

            trans.localPosition = new Vector3(trans.localPosition.x, trans.localPosition.y, -size/100f);
        }
        if (moveAndDie)
        {
            // speed is a percentage of screen height per second: at 800 px and speed 10 the
            // balloon rises 80 units a second.
            trans.localPosition = new Vector3(trans.localPosition.x, trans.localPosition.y + Screen.height * speed * adjust / 100.0f * Time.deltaTime, trans.localPosition.z);
            float pixelSizeAdjustment = UIRoot.GetPixelSizeAdjustment(this.gameObject);
            float topPos = Screen.height * pixelSizeAdjustment / 2.0f + trans.localPosition.y - spriteTrans.localScale.y * trans.localScale.y;
            if (topPos > Screen.height * pixelSizeAdjustment * 1.1f)
            {
                Destroy(this.gameObject);
            }
        }
    }
}
