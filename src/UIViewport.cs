using UnityEngine;

/// <summary>
/// Camera helper that fits this camera's viewport rect to the screen area spanned by two world-space markers
/// (as seen from the source camera) and scales its orthographic size to match, e.g. for a mini-map.
/// </summary>

[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
[RequireComponent(typeof(Camera))]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	private Camera mCam;
	
	void Start ()
	{
		mCam = GetComponent<Camera>();
		// Falls back to the main camera only once, at Start; a source assigned later replaces it.
		if(sourceCamera == null)
		{
			sourceCamera = Camera.main;
		}
	}
	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			//Generate viewPos from input WorldPoint
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);
			Rect rect = new Rect();

			// With a 1000x500 screen, tl=(200,400) and br=(600,100) give rect (0.2, 0.2, 0.4, 0.6)
			// and size fullSize*0.6.
			rect.x = tl.x/Screen.width; 
			rect.y = br.y/Screen.height;
			rect.width = (br.x - tl.x)/Screen.width;
			rect.height = (tl.y - br.y)/Screen.height;
			var size = fullSize * rect.height;
			// Assigns only on change so unchanged frames leave the camera alone.
			if (rect != mCam.rect)
				mCam.rect = rect;
			if(mCam.orthographicSize != size)
				mCam.orthographicSize = size;
		}
	}
}
