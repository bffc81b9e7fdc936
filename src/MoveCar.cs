/*
 * Drives the truck by applying a constant negative motor torque to the two front wheel colliders
 * every frame while `isMove` is true, and spins the wheel meshes for show. On a "gate" trigger it
 * brakes, freezes the body and starts the guard following. It also enables `colliders` and, after
 * 7 seconds, moves the truck and switches off the cinematic camera. `EnterGate`, which
 * `LeadTowardCar` starts when the player boards, resumes driving after 15 seconds and activates
 * `park`. A "truckPark" trigger then brakes and freezes the truck again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MoveCar : MonoBehaviour {

	public WheelCollider FL;
	public WheelCollider FR;
	public GameObject[] wheels;
	public GameObject COM;
	public bool isMove = true;
	public GameObject park;
	public GameObject escape;
	public GameObject cinematicCamera;
	public GameObject guard;
	public AudioSource engineSound;
	public GameObject colliders;

	void Start () {
		engineSound.Play();
		// The centre of mass is taken from `COM`'s local position, so `COM` should be a direct
		// child of the truck.
		GetComponent<Rigidbody>().centerOfMass = COM.transform.localPosition;
	}
	
	void Update () {
		
		if(isMove)
		{
			Move ();
			RotateWheels ();
		}
	}
	public void Move () {
		
		// Clearing the constraints every frame undoes the freeze applied at the gate as soon as
		// `isMove` becomes true again.
		GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
		FL.motorTorque = -10f;
		FR.motorTorque = -10f;
		FL.brakeTorque = 0f;
		FR.brakeTorque = 0f;
	}
	void TurnOffCinematicCamera()
	{
		Vector3 pos = gameObject.transform.position;
		// Only x is overwritten; y and z keep the truck's current world position.
		pos.x = 121.0f;
		gameObject.transform.position = pos;
		gameObject.transform.eulerAngles = new Vector3(0, -90, 0);
		cinematicCamera.SetActive(false);
	}
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag == "gate"){
			FL.motorTorque = 0f;
			FR.motorTorque = 0f;
			FL.brakeTorque = 100f;
			FR.brakeTorque = 100f;
			engineSound.Stop();
			isMove = false;
			GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation;
			guard.GetComponent<superMoveFollow>().startFollow = true;
			guard.GetComponent<superMoveFollow>().Delay();
			Invoke ("TurnOffCinematicCamera", 7f);
			colliders.SetActive(true);
		}
		if(col.gameObject.tag == "truckPark"){
			FL.motorTorque = 0f;
			FR.motorTorque = 0f;
			FL.brakeTorque = 100f;
			FR.brakeTorque = 100f;
			engineSound.Stop();
			isMove = false;
			GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation;
		}
	}
	public IEnumerator EnterGate()
	{
		yield return new WaitForSeconds(15);
		colliders.SetActive(false);
		engineSound.Play();
		isMove = true;
		park.SetActive(true);
	}

	public void RotateWheels () {
		
		for(int i = 0; i< wheels.Length;i++){
			// A fixed 1.5 degrees per frame, so the visual spin follows frame rate rather than the
			// wheel colliders' actual speed.
			wheels[i].transform.Rotate(0,0,1.5f);
		}
	}
}
