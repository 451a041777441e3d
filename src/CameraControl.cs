/*
 * Turns mouse, W/S key and touch input into zoom and pan for the attached orthographic camera,
 * once per frame in Update. Zoom keeps orthographicSize between 0.5 and 1 in steps of delta, and
 * zooming in sets isLock. A pinch compares finger spacing with the previous frame. A one-finger
 * drag moves the transform only while isLock is true, and vertical travel is bounded by height
 * times gap, which grows as the camera zooms in. GameManager's camera lock suspends all of it.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour {

    /// <summary>
    /// Awake assigns this, so the last instance to wake is the one other scripts reach through
    /// instance.
    /// </summary>
    static CameraControl _instance;
    public static CameraControl instance { get { return _instance; } set { _instance = value; } }

    Camera camera;

    Vector2 prevPos = new Vector2(0, 0);
    Vector2 prevPos2 = new Vector2(0, 0);
    float prevDist;
    float currentDist;

    bool inTouch;

    /// <summary>
    /// True once zoomed in. ReturnLock exposes it, and Update allows one-finger panning only while
    /// it holds.
    /// </summary>
    bool isLock;

    /// <summary>
    /// Ratio of the last finger spacing to the current one; above 1 means the fingers moved
    /// together.
    /// </summary>
    float k;

    float delta = 0.05f;

    /// <summary>
    /// One minus orthographicSize, recomputed after each pinch move. Size 0.5 gives 0.5, and size 1
    /// gives 0, which leaves no vertical travel.
    /// </summary>
    private float gap;
	/// <summary>
	/// Half the screen height in pixels, fixed at Awake; multiplied by gap it gives the vertical
	/// pan bound.
	/// </summary>
	float height;
	private void Awake()
	{
		_instance = this;
		camera = GetComponent<Camera>();
		height = Screen.height / 2f;
	}
    public bool ReturnLock()
    {
        return isLock; 
    }

	// Update is called once per frame
	void Update()
	{
        if (GameManager.instance.ReturnCameraLock()) return;
		if (camera)
		{
			// A mouse release ends the frame early, so no zoom or touch handling runs on that
			// frame.
			if (Input.GetMouseButtonUp(0))
			{
				inTouch = false;
				return;
			}
			if(Input.GetMouseButtonDown(0))
			{
				prevPos = Input.mousePosition;
				inTouch = true;
			}
           
            if (Input.GetKeyDown(KeyCode.W))//maxsize
			{
                // Already at or past the widest size: clamp to 1 and unlock, which stops panning.
                if (camera.orthographicSize >= 1)
                {
                    isLock = false;
                    camera.orthographicSize = 1;

                }
                else
                {
                    camera.orthographicSize += delta;
                    if (camera.orthographicSize == 1)
                    {

                        isLock = false;
                    }
                }
			}
            else if (Input.GetKeyDown(KeyCode.S))//minsize
			{
                // Any zoom-in locks, even when the size is already at the 0.5 minimum.
                isLock = true;

                if (camera.orthographicSize <= 0.5f)
                {
                    camera.orthographicSize = 0.5f;

                }
                else
                {
                    camera.orthographicSize -= delta;

                }
			}
            if (Input.touchCount == 2)
            {
                Touch touch = Input.GetTouch(0);
                Touch touch2 = Input.GetTouch(1);
                TouchPhase phase = touch.phase;
                TouchPhase phase2 = touch2.phase;
                // A new finger resets both positions and makes the two distances equal, so the
                // first Moved frame compares against this spacing and not a stale one.
                if (phase == TouchPhase.Began || phase2 == TouchPhase.Began)
                {
                    prevPos = touch.position;
                    prevPos2 = touch2.position;
                    prevDist = Vector2.Distance(prevPos, prevPos2);
                    currentDist = prevDist;
                }
                // Keeps the remaining finger's position and skips the zoom step for this frame.
                if (phase == TouchPhase.Ended || phase2 == TouchPhase.Ended)
                {
                    if (phase == TouchPhase.Ended)
                        prevPos = touch2.position;
                    else
                        prevPos = touch.position;

                    return;
                }
                if (phase == TouchPhase.Moved || phase2 == TouchPhase.Moved)
                {
                    currentDist = Vector2.Distance(touch.position, touch2.position);

                    k = prevDist / currentDist;
                    // The 0.99–1.01 dead band ignores jitter. Spacing 200 to 190 gives k ≈ 1.053,
                    // so size grows by 0.05 (zoom out). Spacing 200 to 210 gives k ≈ 0.952, so
                    // size shrinks by 0.05 and isLock is set.
                    if (k > 1.01f)
                    {
                        if (camera.orthographicSize >= 1)
                        {
                            isLock = false;
                            camera.orthographicSize = 1;
                            if (transform.localPosition.x != 0 || transform.localPosition.y != 0)
                            {
                                // At full zoom-out the offset is reset so the view is centred
                                // again.
                                transform.localPosition = new Vector2(0, 0);
                            }
                        }
                        else
                        {
                            camera.orthographicSize += delta;
                        }
                    }
                    else if (k < 0.99)
                    {
                        isLock = true;

                        if (camera.orthographicSize <= 0.5f)
                        {
                            camera.orthographicSize = 0.5f;
                        }
                        else
                        {
                            camera.orthographicSize -= delta;
                        }
                    }
                    gap = 1 - camera.orthographicSize;

                }
                // Carrying the spacing forward makes each Moved frame compare with the previous
                // one, so zoom steps once per frame of pinching; zero is never stored.
                if (currentDist != 0) prevDist = currentDist;
            }
            else
            {
                // At full zoom-out isLock is false, so one-finger input is ignored.
                if (isLock == false)
                    return;
                if (Input.touchCount == 1)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        if (Input.GetTouch(0).tapCount == 2)
                        {
                            Debug.Log("doubleTap");
                        }
                    }


                    if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
                    {
                        inTouch = false;
                        
                    }
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        prevPos = Input.GetTouch(0).position;
                        inTouch = true;
                    }

                    if (Input.GetTouch(0).phase == TouchPhase.Moved)
                    {
                      

                        Vector2 movePos = Input.GetTouch(0).deltaPosition;
                        // The camera moves opposite to the finger delta. On a 1280-pixel screen at
                        // size 0.5, height is 640 and gap is 0.5, so the bound is 320. At y 320 a
                        // downward drag keeps y pinned at 320 while x still follows.
                        if (transform.localPosition.y >= height * gap && movePos.y < 0)
                        {

                            transform.localPosition = new Vector2(transform.localPosition.x - movePos.x, height * gap);
                        }
                        else if (transform.localPosition.y <= -(height * gap) && movePos.y > 0)
                        {
                            transform.localPosition = new Vector2(transform.localPosition.x - movePos.x, -(height * gap));
                        }
                        else
                        {

                            transform.localPosition = new Vector2(transform.localPosition.x - movePos.x, transform.localPosition.y - movePos.y);

                        }
                    }
                }
            }
		}


	}
}
