/*
 * Moves the player one small step per physics tick from arrow keys or the first touch's drag,
 * until the linked mini game reports game over. A direction moves only while its public stop flag
 * is false and the position is inside bounds, and keys and touch can both act in one tick.
 */
using UnityEngine;

public class BulletPlayerScript : MonoBehaviour 
{
	/// <summary>
	/// Translate uses Time.deltaTime inside FixedUpdate, so each tick moves speed times the fixed
	/// timestep.
	/// </summary>
	float speed = 1f;
	float range = 27;
	float wide = 48;
	float addXValue = 1;
	float addYValue = 1;

	float v = 0.005f;
	Vector2 MovePos, PrevPos;

	public bool isRightStop, isLeftStop, isUpStop, isDownStop;
	Vector3 ray_direction_R, ray_direction_L, ray_direction_U,ray_direction_D;
	RaycastHit hit_0;
	Vector3 ray_position;

	public MiniGameBullet script;

	public Transform PlayerCore;

	Vector3 PlayerVector;
	void Start () 
	{
		PrevPos = Vector2.zero;
		ray_direction_R = transform.TransformDirection(Vector3.right);
		ray_direction_L = transform.TransformDirection(Vector3.left);
		ray_direction_U = transform.TransformDirection(Vector3.up);
		ray_direction_D = transform.TransformDirection(Vector3.down);
		// These are ratios of a 720x1280 layout to the screen, used only for touch bounds; a
		// 1440-wide screen gives 0.5, limiting touch x to ±170.
		addXValue = 720.0f/Screen.width;
		addYValue = 1280.0f/Screen.height;
		print("x : "+addXValue+" y : "+addYValue);
	}

	void FixedUpdate ()
	{
		// Freezes the player once the mini game reports game over.
		if(script.isGameOver)return;
		if (Input.GetKey(KeyCode.LeftArrow)) 
		{
			if(!isLeftStop)
			{
				// Bounds are checked before the step, so the position can end one step past
				// -340..340 in x or -390..620 in y.
				if(transform.localPosition.x > -340)
					transform.Translate(Vector2.left * speed * Time.deltaTime);
			}
		}
		if (Input.GetKey(KeyCode.RightArrow))
		{
			if(!isRightStop)
			{
				if(transform.localPosition.x < 340)
					transform.Translate(Vector2.right * speed * Time.deltaTime);
			}
		}
		if (Input.GetKey(KeyCode.UpArrow))
		{
			if(!isUpStop)
			{
				if(transform.localPosition.y < 620)
					transform.Translate(Vector2.up * speed * Time.deltaTime); 
			}
		}
		if (Input.GetKey(KeyCode.DownArrow))
		{
			if(!isDownStop)
			{
				if(transform.localPosition.y > -390)
					transform.Translate(Vector2.down * speed * Time.deltaTime);
			}
		}
		///////////////////////////////Touch Input.../////////////////////////////////
		if (Input.touchCount > 0)
		{
			switch (Input.GetTouch(0).phase) 
			{
			case TouchPhase.Began: 
				// The delta captured at Began is the reference that every later Moved delta is
				// compared with, and only the first touch is read.
				PrevPos = Input.GetTouch(0).deltaPosition;
				break;
			case TouchPhase.Moved: 
				MovePos = Input.GetTouch(0).deltaPosition;
				if((MovePos.x < PrevPos.x ))
				{
					if(!isLeftStop)
					{
						// Touch limits are scaled by addXValue across and addYValue up and down,
						// unlike the fixed keyboard limits.
						if(transform.localPosition.x > -340*addXValue)
							transform.Translate(Vector2.left * speed * Time.deltaTime);
					}
				}
				if((MovePos.x > PrevPos.x ))
				{
					if(!isRightStop)
					{
						if(transform.localPosition.x < 340*addXValue)
							transform.Translate(Vector2.right * speed * Time.deltaTime);
					}
				}
				if((MovePos.y > PrevPos.y ))
				{
					if(!isUpStop)
					{
						if(transform.localPosition.y < 620*addYValue)
							transform.Translate(Vector2.up * speed * Time.deltaTime);
					}
				}
				if((MovePos.y < PrevPos.y ))
				{
					if(!isDownStop)
					{
						if(transform.localPosition.y > -390*addYValue)
							transform.Translate(Vector2.down * speed * Time.deltaTime);
					}
				}     
				break;
			case TouchPhase.Ended : 
				break;
			case TouchPhase.Canceled:
				MovePos = Vector2.zero; 
				break;
			}
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.transform.tag == "Wall")
		{

		}
	}
}
