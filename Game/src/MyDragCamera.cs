using UnityEngine;

/// <summary>
/// Hands the drags on this object to the draggable camera.
/// </summary>
public class MyDragCamera : MonoBehaviour {

    public MyDraggableCamera draggableCamera;

    void OnDrag(Vector2 delta) {
        if (draggableCamera) {
            draggableCamera.Drag(delta);
        }
    }
}
