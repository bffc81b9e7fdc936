/*
 * Drives a six-wheeled tank by setting motor torque, brake torque and rear steer angle on
 * WheelColliders. Track values speedLeft and speedRight come from the move and steer methods,
 * while ControlChanged turns analog input into t_speed, t_brake and steering. FixedUpdate sums
 * these per wheel, only on objects tagged PlayerTank. The turret is the toFollow transform,
 * rotated directly by the turn methods. Values persist between frames until setIdle or another
 * move call replaces them.
 */
using UnityEngine;
using System.Collections;

public class ShipController : MonoBehaviour {
	private const float steerTorque			=		1.0f;			// Cannot Edit
	private const float steerBiasHigh		=		1.05f;			// Cannot Edit
	private const float steerBiasLow		=		1.0f;			// Cannot Edit
	private const float tireDispTorque		=		10.0f;			// Cannot Edit
	private const float speedMax			=		70;				// Cannot Edit
	private const float chainBias			=		0.1f;			// Cannot Edit

	private float speedLeft;
	private float speedRight;

	public WheelCollider leftFront;
	public WheelCollider leftMiddle;
	public WheelCollider leftBack;
	public WheelCollider rightFront;
	public WheelCollider rightMiddle;
	public WheelCollider rightBack;
	public GameObject toFollow;

	public float forwardTorque				=		500f;
	private float backwardTorque			=		40f;
	public float turretTorque				=		0.5f;

	private bool backward;
	void Start () {
		// Lowering the centre of mass 1.8 units below the origin makes the body harder to tip.
		GetComponent<Rigidbody>().centerOfMass = new Vector3(0,-1.8f,0);
		// This overwrites the field's initial 40; with forwardTorque 500 it gives about 333.3.
		backwardTorque = forwardTorque*2/3;
		speedLeft = 0;
		speedRight = 0;
		backward = false;
		
	}

	public void setIdle()
	{
		speedLeft = 0;
		speedRight = 0;
	}
	
	/// <summary>
	/// Sets both tracks to the larger value, e.g. -500 and 577.5 both become 577.5, turning a pivot
	/// into straight driving.
	/// </summary>
	public void setIdleRotation () {
		if (speedLeft > speedRight) {
			speedRight = speedLeft;
		} else {
			speedLeft = speedRight;
		}
	}
	
	/// <summary>
	/// The hull-minus-turret angle is wrapped into -180..180 and turretAngle becomes 0, so it
	/// serves as the reference. Within 5 degrees the tank drives forward; otherwise it pivots.
	/// Example: hull 350 and turret 10 give -20, so left is 525 and right is -500.
	/// </summary>
	public void followTurret()
	{
				
		float angle = (transform.rotation.eulerAngles.y+360) % 360;
		float turretAngle = (toFollow.transform.rotation.eulerAngles.y+360)%360;
		
		angle = angle-turretAngle;
		turretAngle = turretAngle-turretAngle;
		
		if(angle <-180)
			angle += 360;
		if(angle > 180)
			angle -= 360;
		
		if(turretAngle+5 > Mathf.Abs(angle))
		{
			moveForward();
		}		
		
		else if(angle > turretAngle)
		{
			speedLeft = -forwardTorque*steerTorque*steerBiasLow;
			// With the defaults: 500 × 1 × 1.05 × 1.1 = 577.5.
			speedRight = forwardTorque*steerTorque*steerBiasHigh*(1+chainBias);			
		}
		else if(angle < turretAngle)
		{
			speedLeft = forwardTorque*steerTorque*steerBiasHigh;
			speedRight = -forwardTorque*steerTorque*steerBiasLow;
		}
	}
	
	public void moveForward()
	{
		speedLeft = forwardTorque;
		speedRight = forwardTorque;
	}

	public void moveBackward()
	{
		speedLeft = -backwardTorque;
		speedRight = -backwardTorque;
	}

	public void moveLeft()
	{
		// backward is set by FixedUpdate and swaps the track signs while the tank is reversing.
		if (!backward) {
			speedLeft =-forwardTorque*steerTorque*steerBiasLow;			
			speedRight = forwardTorque*steerTorque*steerBiasHigh*(1+chainBias);
		} else {
			
			speedLeft =forwardTorque*steerTorque*steerBiasLow;
			speedRight = -forwardTorque*steerTorque*steerBiasHigh*(1+chainBias);
		}
	}

	public void moveRight()
	{
		if (!backward) {
			speedLeft = forwardTorque*steerTorque*steerBiasHigh;
			speedRight = -forwardTorque*steerTorque*steerBiasLow;
		} else {
			
			speedLeft = -forwardTorque*steerTorque*steerBiasHigh;
			speedRight = forwardTorque*steerTorque*steerBiasLow;
		}
	}
	/// <summary>
	/// t_speed_max caps forward wheel rpm for analog input (half of it in reverse); t_streerAngle
	/// scales the rear steer angle.
	/// </summary>
	public float t_speed_max = 10;
	public float t_streerAngle = 10;

	public void turnTurretLeft()
	{
		toFollow.transform.Rotate(new Vector3(0,-turretTorque,0));
	}
	public void turnTurretRight()
	{
		toFollow.transform.Rotate(new Vector3(0,turretTorque,0));
	}
	public void turnTurretLeft(float factor)
	{
		toFollow.transform.Rotate(new Vector3(0,-turretTorque*factor,0));
	}
	public void turnTurretRight(float factor)
	{
		toFollow.transform.Rotate(new Vector3(0,turretTorque*factor,0));
	}

	void LateUpdate () {
	}
	public void fireRocket()
	{
		StartCoroutine(fireRocketCoroutine());
	}
	
	IEnumerator fireRocketCoroutine()
	{		
		yield return null;
	}

	public void fireGuidedRocket()
	{
		if (gameObject.CompareTag ("PlayerTank")) {
			if(Methods.isSoundEnabled)
			{			
				gameObject.GetComponent<AudioSource>().Play();
			}		
		}
	}
	float t_speed;
	float t_brake;
	/// <summary>
	/// Throttle is change.y × forwardTorque. Brakes apply only when input opposes the current spin,
	/// e.g. rpm 20 and y -0.5 give a brake of 250; at exactly 0 rpm, t_brake keeps its old value.
	/// </summary>
	public void ControlChanged (Vector3 change) {
		
		t_speed = change.y*forwardTorque ;

		if (leftMiddle.rpm > 0.0f) {
			if (change.y < 0)
				t_brake = Mathf.Abs (change.y) * forwardTorque;
			else
				t_brake = 0;
		} else if (leftMiddle.rpm < 0.0f) {
			if (change.y > 0)
				t_brake = Mathf.Abs (change.y) * forwardTorque;
			else
				t_brake = 0;
		}
		
		// Inside the ±0.3 dead zone, steering is centred; outside it the rear wheels turn opposite
		// to x, e.g. x 0.5 gives -5 degrees.
		if (((change.x > 0.3f) || (change.x < -0.3f))) {
			leftBack.steerAngle = change.x * -t_streerAngle;
			rightBack.steerAngle = change.x * -t_streerAngle;
		}else
		{
			leftBack.steerAngle = 0;
			rightBack.steerAngle = 0;
		}
		
		// Analog throttle is dropped once the wheel reaches 10 rpm forward or -5 reverse, with the
		// default cap.
		if (leftMiddle.rpm >= t_speed_max) {
			t_speed = 0;
		} else if (leftMiddle.rpm <= -(t_speed_max / 2)) {
			t_speed = 0;
		}	
	}
	void FixedUpdate() {
		if (this.CompareTag ("PlayerTank")) {
			// Above 70 rpm on either middle wheel, the track values halve every physics step until
			// the speed falls.
			if ((Mathf.Abs (rightMiddle.rpm) > speedMax) || (Mathf.Abs (leftMiddle.rpm) > speedMax)) {
				speedLeft /= 2;
				speedRight /= 2;
			}

			leftFront.motorTorque = t_speed + speedLeft;
			leftMiddle.motorTorque = t_speed + speedLeft;
			leftBack.motorTorque = t_speed + speedLeft;

			rightFront.motorTorque = t_speed + speedRight;
			rightMiddle.motorTorque = t_speed + speedRight;
			rightBack.motorTorque = t_speed + speedRight;

			leftFront.brakeTorque = t_brake;
			leftMiddle.brakeTorque = t_brake;
			leftBack.brakeTorque = t_brake;

			rightFront.brakeTorque = t_brake;
			rightMiddle.brakeTorque = t_brake;
			rightBack.brakeTorque = t_brake;

			// The tank counts as reversing only when both middle wheels spin below -2 rpm.
			backward = false;
			if ((rightMiddle.rpm < -2.0f) && (leftMiddle.rpm < -2.0f)) {
				backward = true;
			}
		}
	}
}
