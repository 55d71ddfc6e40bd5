/*
 * Drives one album tile in the main menu: it loads the card set info and the set's name sound,
 * shows the set name in a hint label while pressed, and opens the slide show on a quick tap.
 * OnPress records the press time and starts the tile animation and the hint coroutine. OnClick
 * compares that time with touchDeltaTime, so a long press only plays the name sound. A short tap
 * stores the card set id and camera position in Params and then switches level. Once isClicked is
 * set, PlayAnimation no longer plays the tile back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
public class MainMenuItem : MonoBehaviour {

    public UILabel labelHint;

	public AudioClip clickSound;

	public AudioClip cardSetNameSound;

	public string cardSetId;
    /// <summary>
    /// Setting this, for example from the inspector in edit mode, makes LateUpdate reload the card
    /// set info once.
    /// </summary>
    public bool updateCardSetInfo;
    public CardSetInfo cardSetInfo;

    /// <summary>
    /// Press length in seconds dividing a tap from a long press: OnClick acts only below it, and
    /// SetLabelHint plays the name sound only after it while the item is still pressed.
    /// </summary>
    public float touchDeltaTime = 0.8f;

	private float clicktime;
	private bool isClicked;

	private bool isPressed;
	private bool isDragged;

	private float waitTime;

	// Use this for initialization
	void Start () {
		VkApi.GoImmersiveMode(true);
		UpdateCardSetInfo();
	}

	public void UpdateCardSetInfo() {
		updateCardSetInfo = false;
        cardSetInfo.LoadById(cardSetId);
        // The path is resourcePath, the current language, Names, then resourcePath again; if no
        // clip is found there, cardSetNameSound ends up null.
        string resPath = cardSetInfo.resourcePath + "/" + Language.CurrentLanguage() + "/Names/" +
                         cardSetInfo.resourcePath;
		cardSetNameSound = Resources.Load(resPath) as AudioClip;
	}

	private void OnPress(bool isPressed) {

		this.isPressed = isPressed;

		if(enabled) {

			StartCoroutine(PlayAnimation(!isPressed));

			if(isPressed) {
				clicktime = Time.realtimeSinceStartup;
				isDragged = false;
			}
			if (isPressed) {

				if (labelHint && cardSetInfo.name != string.Empty) {
					StartCoroutine(SetLabelHint(cardSetInfo.name));
				}
			}
		}
	}

	private void OnDrag(Vector2 delta) {
		if(enabled) {
			isDragged = true;
		}
	}

	private IEnumerator SetLabelHint(string str) {

		// Each press pushes this deadline about 3.2 seconds out; when the label already shows this
		// name the new coroutine ends here, and the one already running keeps the label up longer.
		waitTime = Time.realtimeSinceStartup + 3f + 0.2f;

		if (labelHint.text == str) {
			yield break;
		}

		MyTweenAlpha.Begin(labelHint.gameObject, 0.1f, 1f, 0f);
		yield return new WaitForSeconds(0.1f);
		labelHint.text = str;
		MyTweenAlpha.Begin(labelHint.gameObject, 0.1f, 0f, 1f);

        bool isSoundPlayed = false;
        
		while(waitTime > Time.realtimeSinceStartup && labelHint.text == str) {

            if (!isSoundPlayed &&
                Time.realtimeSinceStartup - clicktime > touchDeltaTime && isPressed) {
                    isSoundPlayed = true;
                    Utils.PlaySound(cardSetNameSound);
            }

            yield return 0;
        }


		if(labelHint.text != str) {
			yield break;
		}
		MyTweenAlpha.Begin(labelHint.gameObject, 0.1f, 1f, 0f);
		yield return new WaitForSeconds(0.1f);
		if(labelHint.text != str) {
			yield break;
		}
		labelHint.text = Language.Get("SELECT_ALBUM");
		MyTweenAlpha.Begin(labelHint.gameObject, 0.1f, 0f, 1f);
	}

	private IEnumerator PlayAnimation(bool forward) {

		while(GetComponent<Animation>() && GetComponent<Animation>().isPlaying) {
			yield return 0;
		}

		if(!isClicked) {
			Utils.PlayAnimation(GetComponent<Animation>(), "", forward);
		}
	}

	private void OnClick() {
		if(enabled &&
           Time.realtimeSinceStartup - clicktime < touchDeltaTime) {
			isClicked = true;
			if(clickSound) {
				NGUITools.PlaySound(clickSound);
			}
            StartCoroutine(LoadLevelNow());
		}
	}

	private IEnumerator LoadLevelNow() {

		Params.Put("CardSet", cardSetId);

		MyDragCamera dcam = GetComponent<MyDragCamera>();
		if(dcam && dcam.draggableCamera && dcam.draggableCamera.GetComponent<Camera>()) {
			Params.Put("CameraPosX", dcam.draggableCamera.GetComponent<Camera>().transform.localPosition.x);
		}

		while(GetComponent<Animation>() && GetComponent<Animation>().isPlaying) {
			yield return 0;
		}
		Levels.SelectLevel(Levels.slideShow);
	}

    void LateUpdate() {
        if (updateCardSetInfo) {
            UpdateCardSetInfo();
        }
    }
}
