/*
 * Links a CNJoystick and drag gestures to a ShipController. OnMove stores the joystick drag, which
 * Update passes once to ControlChanged, uses to start or stop the movement sound, and then clears.
 * A second finger, or the mouse in the editor, that is not the joystick's turns the turret with
 * horizontal swipes and raises the static OnTurnTurretLeft and OnTurnTurretRight events.
 * OnFingerTouched, OnFingerLifted and OnTouchReference track the joystick's touch so Update skips
 * it.
 */
using UnityEngine;
using System;

public class SingleJoyStickController : MonoBehaviour {
	public static Action<float> OnTurnTurretLeft = delegate {};
	public static Action<float> OnTurnTurretRight = delegate {};
	private const float touchForce 		= 0.1f;					// Cannot Edit
	private const float touchX 			= 60.0f;				// Cannot Edit
	private const float touchY 			= 50.0f;				// Cannot Edit
	private const float turretTorque		=15f;				// Cannot Edit

	public CNJoystick joystick;
	public ShipController Tank;
	public GameObject TankBody;
	/// <summary>
	/// -1 means no turret finger is being tracked.
	/// </summary>
	private int myFingerId					= -1;
	private GameObject turret;
	private float turretY;

	private bool isJoystickTouch;
	private Touch joystickFinger;

	Vector3 DragVector;

	private float PreviousY;
	private float PreviousX;

    private float DirectionX;
    private float DirectionY;

	Tank3DSoundManager soundManager;
	float lastVal;

	private Vector3 lastTouchPosition;
	private bool isMouseDown;
	
	void OnFingerLifted()
	{
		isJoystickTouch = false;
	}
	void OnFingerTouched()
	{
		isJoystickTouch = true;
	}
	
	void OnTouchReference(Touch joyTouch)
	{
		joystickFinger = joyTouch;		
		// If the joystick claims the tracked finger, tracking is dropped so one touch cannot drive
		// both.
		if (myFingerId == joyTouch.fingerId) {
			myFingerId = -1;
		}
	}
	void OnEnable() {
		if (joystick == null) {
			joystick = FindObjectOfType<CNJoystick>();
		}
		if (joystick == null) {
			return;
		}
	}
	void OnDisable() {
		if (joystick == null) {
			return;
		}
	}
	public void ResetControls()
	{
		OnEnable ();
	}
	void OnMove(Vector3 dragVector) {
		
		this.DragVector = dragVector;
	}

    void Start()
	{
		turret = Tank.toFollow;
		turretY = turret.transform.rotation.eulerAngles.y;

		soundManager = FindObjectOfType<Tank3DSoundManager> ();

		joystick = FindObjectOfType<CNJoystick>();
	}
	
	void Update() {
        Tank.ControlChanged (DragVector);
        // The sound stops only when y is unchanged from the previous frame and within ±0.1; any
        // change restarts it.
        if (lastVal == DragVector.y && lastVal < 0.1f && lastVal > -0.1f)
            soundManager.Stop(Tank3DSoundManager.Sound.TankMove);
        else
            soundManager.Play(Tank3DSoundManager.Sound.TankMove);

        lastVal = DragVector.y;
		// Clearing means the tank gets zero input on any frame where OnMove is not called.
		DragVector = Vector3.zero;

		Vector3 deltaVector = Vector3.zero;

		if(Application.platform == RuntimePlatform.WindowsEditor 
		   || Application.platform == RuntimePlatform.OSXEditor)
		{
			if(Input.GetMouseButtonDown(0))
			{
				isMouseDown = true;
				lastTouchPosition = Input.mousePosition;
			}
			if(Input.GetMouseButtonUp(0) && isMouseDown)
			{
				isMouseDown = false;
			}
			// In the editor, the per-frame mouse delta turns the turret, except while the joystick
			// is touched.
			if(isMouseDown && !isJoystickTouch)
			{
				deltaVector = Input.mousePosition - lastTouchPosition;
				lastTouchPosition = Input.mousePosition;
			}
		}
		else
		{
			int touches = Input.touchCount;
			if (touches > 0)
			{
				// Adopts the first non-joystick touch that began this frame.
				if (myFingerId == -1) {
					for (int i = 0; i < touches; ++i)
					{
						Touch t = Input.GetTouch(i);
						if (isJoystickTouch && t.fingerId == joystickFinger.fingerId)
							continue;
						if( t.phase == TouchPhase.Began)
						{
							isMouseDown = true;
							lastTouchPosition = t.position;
							myFingerId = t.fingerId;
						break;
						}
					}
				}else{
					for (int i = 0; i < touches; ++i)
					{
						Touch t = Input.GetTouch(i);
						if (isJoystickTouch && t.fingerId == joystickFinger.fingerId)
							continue;
						// Tracking ends when the tracked finger ends or is cancelled.
						if(myFingerId == t.fingerId && (t.phase==TouchPhase.Ended || t.phase==TouchPhase.Canceled))
						{
							isMouseDown=false;
							myFingerId= -1;
							break;
						}
					}

					if (myFingerId != -1) {
						Vector3 CurrentPosition = Input.GetTouch(FindMyFingerId()).position;
						deltaVector = CurrentPosition - lastTouchPosition;
						lastTouchPosition = CurrentPosition;
					}
				}
			}
			else
			{
				isMouseDown = false;
				myFingerId= -1;
			}
		}

		// Movements of 1 pixel or less are ignored. The factor is dx over a quarter of the screen
		// width (integer division), clamped: width 1080 gives 270, so dx 54 gives 0.2 and dx 400
		// gives 1. Left turns pass the magnitude to Tank but the negative factor to the event.
		if(deltaVector.x > 1 || deltaVector.x < -1.0f)
		{
			if(deltaVector.x > 0) {
				float factor = Mathf.Clamp(deltaVector.x/(Screen.width/4),0,1);
				Tank.turnTurretRight(factor);
				OnTurnTurretRight(factor);
			}
			else {
				float factor = Mathf.Clamp(deltaVector.x/(Screen.width/4),-1,0);
				Tank.turnTurretLeft(-factor);
				OnTurnTurretLeft(factor);
			}
		}
	}
	
	private int FindMyFingerId()
	{
		int nTouches = Input.touchCount;
		for(int i=0;i<nTouches;i++)
		{
			if(Input.GetTouch(i).fingerId == myFingerId )
			{
				return i;
			}
		}
		return -1;
	}
}
