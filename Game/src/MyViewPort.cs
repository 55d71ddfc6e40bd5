/*
 * Each LateUpdate, fits this camera's viewport to the screen rectangle between the topLeft and
 * bottomRight transforms as seen by sourceCamera. The orthographic size follows the rect height
 * unless fixedSize is set. When fixedSize is set or the size is already current, the pixel height
 * instead feeds the drag camera's horizontal scale.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
public class MyViewPort : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public bool fixedSize;

	public float fullSize = 1f;
	
	MyDraggableCamera dragCam;
	UIRoot mRoot;

	Camera mCam;

	void Start()
	{
		mCam = GetComponent<Camera>();
		mRoot = NGUITools.FindInParents<UIRoot>(gameObject);
		if (sourceCamera == null) {
			sourceCamera = Camera.main;
		}

		if(mCam) {
			dragCam = GetComponent<MyDraggableCamera>();
		}
	}

	void LateUpdate()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 p = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 q = sourceCamera.WorldToScreenPoint(bottomRight.position);
			
			// Normalised viewport: x comes from the left corner and y from the lower, bottom-right
			// corner, while width and height are the pixel spans divided by the screen size.
			Rect rect = new Rect(p.x / Screen.width, q.y / Screen.height,
			                     (q.x - p.x) / Screen.width, (p.y - q.y) / Screen.height);
			float orthographicSize = fullSize * rect.height;
			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != orthographicSize && !fixedSize) {
				mCam.orthographicSize = orthographicSize;
			} else {
				float height = p.y - q.y;

				if(dragCam && mRoot && height > 0) {
					dragCam.scale.x = mRoot.manualHeight / height / mRoot.pixelSizeAdjustment;
				}
			}
		}
	}
}
