using UnityEngine;

/// <summary>
/// Attaching this to a camera adjusts its rect and orthographic size using the specified source rect.
/// </summary>

[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	Camera mCam;
	void Start() { mCam = camera;  if (sourceCamera == null) sourceCamera = Camera.main; }

	void LateUpdate()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 p0 = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 p1 = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Screen points divided by screen size give viewport fractions: on a 1000x500 screen,
			// p0=(100,400) and p1=(600,150) give x 0.1, y 0.3, width 0.5, height 0.5, so
			// orthographic size is half of fullSize.
			Rect r = new Rect(p0.x / Screen.width, p1.y/ Screen.height, (p1.x - p0.x) / Screen.width, (p0.y - p1.y) / Screen.height);
			float os = fullSize * r.height;

			if (r != mCam.rect) mCam.rect = r;
			if (mCam.orthographicSize != os) mCam.orthographicSize = os;
		}
	}
}
