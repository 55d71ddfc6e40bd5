using UnityEngine;

/// <summary>
/// Starts an alpha tween from a given alpha rather than from the widget's current one.
/// </summary>
public static class MyTweenAlpha {

    public static TweenAlpha Begin(GameObject go, float duration, float from, float to) {
        UIWidget widget = go.GetComponent<UIWidget>();
        if (widget) {
            widget.alpha = from;
        }
        TweenAlpha tween = TweenAlpha.Begin(go, duration, to);
        tween.from = from;
        return tween;
    }
}
