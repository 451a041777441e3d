/*
 * Pans and pinch-zooms a room background. Press and Release switch Update on and off, and Update
 * does nothing while CameraControl reports a lock. With two touches, Update steps the UI camera's
 * orthographic size between 0.5 and 1. Otherwise it drags BG by the pointer's movement. In both
 * cases the horizontal limits set in Start widen, and a vertical range opens, as the camera zooms
 * in, and BG is clamped into them. Init puts BG and the zoom back to the unzoomed origin.
 */
using UnityEngine;

public class RoomManager : MonoBehaviour {
	public GameObject BG;
	public UISprite sprite;
	public Camera uiCamera;

	private bool isTouch = false;
	private float rightLimit;
	private float leftLimit;

	private Vector2 prevVector;
	private Vector2 nowVector;

	/// <summary>
	/// Drag gain, multiplied in Start by 720 / Screen.width; on a 1440-pixel-wide screen it becomes
	/// 1, so one pixel of pointer motion moves BG one unit.
	/// </summary>
	private float addValue = 2f;

	private float prevDist;
	private float currentDist;

	private bool inTouch = false;

	private float limitVector = 20f;
	/// <summary>
	/// BG is not moved further toward a horizontal limit once it is within this distance of that
	/// limit.
	/// </summary>
	private float moveVector = 24f;

	private bool isLock;

	private float k;

	private Vector2 prevPos = new Vector2 (0, 0);
	private Vector2 prevPos2 = new Vector2 (0, 0);

	/// <summary>
	/// Change to the orthographic size on each pinch frame, whatever the size of the pinch.
	/// </summary>
	private float delta = 0.05f;

	private float gap;
	private float height;
	private float width;

	/// <summary>
	/// Unzoomed limits kept from Start; Update adds or subtracts gap * width from them every frame.
	/// </summary>
	private float saveRightLimit;
	private float saveLeftLimit;

	private int mask;

	void Start() {
		// Half of the sprite's width beyond 720, rounded; a 2160-wide sprite gives limits of ±720.
		rightLimit = (sprite.width - 720) / 2f;
		rightLimit = Mathf.Round (rightLimit);
		leftLimit = -rightLimit;
		// Two rooms override the computed limits by object name; Laboratory replaces only the
		// right limit and keeps the computed left one.
		if (this.gameObject.name == "Laboratory") {
			rightLimit = 3280;
		} else if (this.gameObject.name == "ControlRoom") {
			rightLimit = 2638;
			leftLimit = -5510;
		}
		saveRightLimit = rightLimit;
		saveLeftLimit = leftLimit;
		addValue *= 720f / Screen.width;
		height = 640f;
		width = 360f;
		gap = 1f - uiCamera.orthographicSize;
	}

	public void Init() {
		BG.transform.localPosition = Vector2.zero;
		// Size 1 makes gap 0, so vertical movement is held at y = 0 until the zoom changes.
		uiCamera.orthographicSize = 1f;
		gap = 1f - uiCamera.orthographicSize;
	}

	public void ClickEmprty() {
		if (GameManager.instance._inventoryManager.ReturnSelectedItemIndex () != -1) {
			GameManager.instance._inventoryManager.CancelInventoryIndex ();
		}
	}

	/// <summary>
	/// Starting both vectors at the same point makes the first drag frame move nothing.
	/// </summary>
	public void Press() {
		isTouch = true;
		prevVector = Input.mousePosition;
		nowVector = prevVector;
	}

	public void Release() {
		isTouch = false;
	}

	void Update () {
		if (!isTouch) {
			return;
		}

		if (CameraControl.instance.ReturnLock ()) {
			return;
		}

		if (Input.touchCount == 2) {
			Touch touch0 = Input.GetTouch (0);
			Touch touch1 = Input.GetTouch (1);

			//터치에 대한 정보를 받아옴
			TouchPhase touchPhase0 = touch0.phase;
			TouchPhase touchPhase1 = touch1.phase;

			//터치가 처음 시작된 마지막 시간(터치 시작시점)
			if (touchPhase0 == TouchPhase.Began || touchPhase1 == TouchPhase.Began) {
				// A finger has just landed, so the distance is recorded and the first Moved frame
				// is compared against it.
				prevPos = touch0.position;
				prevPos2 = touch1.position;
				prevDist = Vector2.Distance (prevPos, prevPos2);
				currentDist = prevDist;
			}

			//움직이는 도중 움직임을 멈춤
			if (touchPhase0 == TouchPhase.Stationary || touchPhase1 == TouchPhase.Stationary) {
				// Returning here leaves prevDist untouched, so the next Moved frame compares
				// against the distance from before the pause.
				prevPos = (touchPhase0 == TouchPhase.Stationary) ? touch1.position : touch0.position;
				return;
			}

			//움직이는 중
			if (touchPhase0 == TouchPhase.Moved || touchPhase1 == TouchPhase.Moved) {
				currentDist = Vector2.Distance (touch0.position, touch1.position);
				// A k above 1 means the fingers moved closer since the last frame; 200 to 180
				// gives k ≈ 1.11, which raises the size by 0.05 and shows more of the scene. A k
				// between 0.99 and 1.01 changes nothing.
				k = prevDist / currentDist;

				// 축소
				if (k > 1.01f) {
					if (uiCamera.orthographicSize >= 1f) {
						uiCamera.orthographicSize = 1f;
						if (uiCamera.transform.localPosition.y != 0) {
							this.transform.localPosition = new Vector2 (this.transform.localPosition.x, 0f);
						}
					} else {
						uiCamera.orthographicSize += delta;
					}

				} else if(k < 0.99) {
					
					if (uiCamera.orthographicSize <= 0.5f) {
						uiCamera.orthographicSize = 0.5f;
					} else {
						uiCamera.orthographicSize -= delta;
					}
				}

				// 스케일에 따른 좌표 제한 갱신
				gap = 1f - uiCamera.orthographicSize;
				// At size 0.5, gap is 0.5: a base right limit of 720 becomes 720 + 0.5 * 360 =
				// 900, and y is held within ±320.
				rightLimit = saveRightLimit + gap * width;
				leftLimit = saveLeftLimit - gap * width;
				// 현제 좌표 제한
				if (BG.transform.localPosition.x > rightLimit) {
					BG.transform.localPosition = new Vector2 (rightLimit, BG.transform.localPosition.y);
				} else if (BG.transform.localPosition.x < leftLimit) {
					BG.transform.localPosition = new Vector2 (leftLimit, BG.transform.localPosition.y);
				}
				if (BG.transform.localPosition.y < -gap * height) {
					BG.transform.localPosition = new Vector2 (BG.transform.localPosition.x, -gap * height);
				} else if (BG.transform.localPosition.y > gap * height) {
					BG.transform.localPosition = new Vector2 (BG.transform.localPosition.x, gap * height);
				}

			}
			// Storing the current distance makes each ratio relative to the previous frame rather
			// than to the start of the pinch.
			if (currentDist != 0) {
				prevDist = currentDist;
			}

			//두 손가락 터치가 아닌 경우
		} else {
			// One touch or the mouse: clamp first, because zooming out narrows limits that BG may
			// already lie beyond.
			gap = 1f - uiCamera.orthographicSize;
			rightLimit = saveRightLimit + gap * width;
			leftLimit = saveLeftLimit - gap * width;
			// 현제 좌표 제한
			if (BG.transform.localPosition.x > rightLimit) {
				BG.transform.localPosition = new Vector2 (rightLimit, BG.transform.localPosition.y);
			} else if (BG.transform.localPosition.x < leftLimit) {
				BG.transform.localPosition = new Vector2 (leftLimit, BG.transform.localPosition.y);
			}
			if (BG.transform.localPosition.y < -gap * height) {
				BG.transform.localPosition = new Vector2 (BG.transform.localPosition.x, -gap * height);
			} else if (BG.transform.localPosition.y > gap * height) {
				BG.transform.localPosition = new Vector2 (BG.transform.localPosition.x, gap * height);
			}


			nowVector = Input.mousePosition;
			float x = 0f;
			float y = 0f;
			// Motion toward a limit stops 24 units before it, but a single step can still carry BG
			// past it; the clamp at the top of the next frame pulls it back.
			if (nowVector.x < prevVector.x) {
				if (Mathf.Abs (leftLimit - BG.transform.localPosition.x) < moveVector) {
					x = 0f;
				} else {
					x = -(prevVector.x - nowVector.x) * addValue;
				}
			} else if (nowVector.x > prevVector.x) {
				if (Mathf.Abs (rightLimit - BG.transform.localPosition.x) < moveVector) {
					x = 0f;
				} else {
					x = (nowVector.x - prevVector.x) * addValue;
				}
			}

			// y holds the vertical delta with its sign flipped and is subtracted below, so BG
			// follows the pointer. Moving down 10 pixels with addValue 1 lowers BG by 10, unless
			// BG already sits at the lower bound.
			if (nowVector.y < prevVector.y) {
				// y축 오른쪽 아래
				if (BG.transform.localPosition.y <= -height * gap) {
					y = 0f;
				} else {
					y = (prevVector.y - nowVector.y) * addValue;
				}
			} else if (nowVector.y > prevVector.y) {
				// y축 오른쪽 위
				if (BG.transform.localPosition.y >= height * gap) {
					y = 0f;
				} else {
					y = -(nowVector.y - prevVector.y) * addValue;
				}
			}

			BG.transform.localPosition = new Vector2 (BG.transform.localPosition.x + x, BG.transform.localPosition.y - y);
			prevVector = nowVector;
		
			// Clamps y again after the move; x is left for the clamp at the top of the next frame.
			if (BG.transform.localPosition.y < -gap * height) {
				BG.transform.localPosition = new Vector2 (BG.transform.localPosition.x, -gap * height);
			} else if (BG.transform.localPosition.y > gap * height) {
				BG.transform.localPosition = new Vector2 (BG.transform.localPosition.x, gap * height);
			}
		}
	}
}
