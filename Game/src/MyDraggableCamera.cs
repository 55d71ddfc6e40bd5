using UnityEngine;

/// <summary>
/// The menu camera, dragged along x and kept between the first and the last active child of
/// rootForBounds.
/// </summary>
[RequireComponent(typeof(Camera))]
public class MyDraggableCamera : MonoBehaviour {

    public Transform rootForBounds;

    /// <summary>
    /// Screen pixels to world units; MyViewPort sets x to fit its viewport.
    /// </summary>
    public Vector2 scale = new Vector2(1f, 1f);

    public void Drag(Vector2 delta) {
        Vector3 pos = transform.localPosition;
        transform.localPosition = new Vector3(pos.x - delta.x * scale.x, pos.y, pos.z);
        ConstrainToBounds(false);
    }

    /// <summary>
    /// Without a spring both kinds clamp at once.
    /// </summary>
    public void ConstrainToBounds(bool immediate) {
        if (!rootForBounds) {
            return;
        }
        float min = float.MaxValue, max = float.MinValue;
        for (int i = 0; i < rootForBounds.childCount; i++) {
            Transform child = rootForBounds.GetChild(i);
            if (child.gameObject.activeSelf) {
                min = System.Math.Min(min, child.position.x);
                max = System.Math.Max(max, child.position.x);
            }
        }
        if (min > max) {
            return;
        }
        Vector3 pos = transform.localPosition;
        transform.localPosition = new Vector3(System.Math.Clamp(pos.x, min, max), pos.y, pos.z);
    }
}
