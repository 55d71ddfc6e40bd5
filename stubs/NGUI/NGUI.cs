// Stand-in for the NGUI widgets that the scripts use: widgets with alpha and depth, labels,
// textures, filled sprites with their atlas, a grid that lays its active children out in a row,
// buttons, anchors, the UI root's pixel size, NGUITools and the alpha tween. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public float alpha = 1f;
    public int depth;
}

public class UILabel : UIWidget
{
    public string text = "";
}

public class UITexture : UIWidget
{
    public Texture2D mainTexture;
}

public class UIFilledSprite : UIWidget
{
    public UIAtlas atlas;
    public string spriteName;
}

public class UIAtlas : MonoBehaviour
{
    public class Sprite
    {
        public string name;
    }

    public List<Sprite> spriteList = new List<Sprite>();
}

public class UIGrid : MonoBehaviour
{
    public float cellWidth = 200f;

    void Start() { Reposition(); }

    /// <summary>Lays the active children out in a row, so a hidden one leaves no gap.</summary>
    public void Reposition()
    {
        int x = 0;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            if (!child.gameObject.activeSelf) continue;
            child.localPosition = new Vector3(x++ * cellWidth, 0f, child.localPosition.z);
        }
    }
}

public class UIButton : MonoBehaviour
{
    public GameObject tweenTarget;
}

public class UIAnchor : MonoBehaviour
{
    public UIWidget widgetContainer;
}

public class UIRoot : MonoBehaviour
{
    public int manualHeight = 800;

    public float pixelSizeAdjustment { get { return (float)manualHeight / Screen.height; } }

    public static float GetPixelSizeAdjustment(GameObject go)
    {
        UIRoot root = NGUITools.FindInParents<UIRoot>(go);
        return root ? root.pixelSizeAdjustment : 1f;
    }
}

public static class NGUITools
{
    public static void PlaySound(AudioClip clip)
    {
        if (clip) Debug.Log("Sound played: " + clip.name);
    }

    public static T FindInParents<T>(GameObject go) where T : Component
    {
        for (Transform t = go ? go.transform : null; t; t = t.parent)
        {
            T found = t.GetComponent<T>();
            if (found) return found;
        }
        return null;
    }
}

/// <summary>Fades the widget on its object from its alpha at Begin to the given alpha over duration.</summary>
public class TweenAlpha : MonoBehaviour
{
    public float from;
    public float to;
    public float duration;
    private float startTime;

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha tween = go.GetComponent<TweenAlpha>() ?? go.AddComponent<TweenAlpha>();
        UIWidget widget = go.GetComponent<UIWidget>();
        tween.from = widget ? widget.alpha : 1f;
        tween.to = alpha;
        tween.duration = duration;
        tween.startTime = Time.time;
        tween.enabled = true;
        return tween;
    }

    void Update()
    {
        float f = duration > 0f ? (Time.time - startTime) / duration : 1f;
        if (f >= 1f) { f = 1f; enabled = false; }
        UIWidget widget = GetComponent<UIWidget>();
        if (widget) widget.alpha = from + (to - from) * f;
    }
}
