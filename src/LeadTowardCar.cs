/*
 * Moves the player onto the truck and later hands control back once the truck has parked. When the
 * player enters this trigger, it locks input, puts the player in a fixed pose and plays a jump. It
 * then re-parents the player's parent object under this object and starts two coroutines: the
 * camera turn and `EnterGate` on the `MoveCar` component of this same object. When this object
 * later meets a collider tagged "truckPark", the player's parent is detached and control is
 * restored. Two seconds after that, `Constants.inTruck` is set and the get-out collider is
 * enabled. `Player` and `PlayerAnim` are only set in the boarding branch, so the park branch and
 * every invoked helper depend on boarding having happened first.
 */
using UnityEngine;
using System.Collections;
public class LeadTowardCar : MonoBehaviour {

	bool true_false;
	public GameObject dest;

	private GameObject Player;
	private NavMeshAgent Agent;
	private Animator PlayerAnim;
	/// <summary>
	/// While true, `Update` turns the player toward `dest` every frame. It is set on boarding and
	/// cleared at the parking trigger.
	/// </summary>
	private bool lookAtDest = false;
	private bool lerpCoBool;
	public GameObject obj;
	public AudioSource slidingSound;
	/// <summary>
	/// Set once on boarding. Together with the disabled `BoxCollider`, this stops the boarding
	/// branch from ever running a second time.
	/// </summary>
	private bool isJump;
	private Vector3 playerTruckPos;
	public GameObject getOutCollider;
	public GameObject kickBtn;
	public GameObject punchBtn;
	public GameObject joystick;
	private Collider col;

	void Start () {
		// Local position given to the player by `SetPosition`, one second after
		// `ChangePlayerParentToTruck`.
		playerTruckPos = new Vector3 (-6.938f, -0.01f, 6.742f);
	}
	
	// Update is called once per frame
	void Update () {

		if(lookAtDest == true)
		{
			Player.transform.LookAt(dest.transform);
		}
	
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == Constants.TANK3D_TAG_PLAYER && isJump == false)
		{	
			joystick.SetActive(false);
			other.GetComponent<Controller3DExample> ().JamJoystick = true;
			kickBtn.SetActive (false);
			punchBtn.SetActive (false);
			// Turning off the trigger here means later contacts with the player no longer fire
			// boarding.
			GetComponent<BoxCollider> ().enabled = false;
			PlayerAnim = other.GetComponent<Animator>();
			other.transform.LookAt (dest.transform);
			PlayerAnim.SetFloat("Translate", 0.0f);
			isJump = true;
			lookAtDest = true;
			col = other;
			// Kinematic so that physics does not push the player while it is carried by the truck.
			other.gameObject.GetComponent<Rigidbody>().isKinematic = true;
			Vector3 pos = new Vector3(-6.996648f,-0.5900081f,7.921019f);
			other.gameObject.transform.localPosition = pos;
			Vector3 eul = new Vector3(0, 180, 0);
			other.gameObject.transform.localEulerAngles = eul;
			
			other.transform.LookAt (dest.transform);
			Player = other.gameObject;
			Agent = Player.GetComponent<NavMeshAgent>();
			PlayerAnim.SetBool ("jump", true);
			// The jump flag stays set for one second; `jumpOff` then clears it.
			Invoke ("jumpOff", 1.0f);
			GameObject playerParent = other.gameObject.transform.parent.gameObject;
			ChangePlayerParentToTruck(playerParent);
			lerpCoBool = true;
			// The same local position is applied again, now after the re-parenting call above.
			other.gameObject.transform.localPosition = pos;
			StartCoroutine (RotateCamera ());
			// `MoveCar.EnterGate` waits 15 seconds before it sets the truck driving again.
			StartCoroutine(GetComponent<MoveCar>().EnterGate());
			Player.GetComponent<NavMeshAgent> ().enabled = false;
			// The capsule collider stays off until `DelayEnable` runs four seconds later, with its
			// centre raised to y = 1.2.
			Player.GetComponent<CapsuleCollider> ().enabled = false;
		}
		// This branch fires when the truck itself reaches the park trigger. It uses `Player` and
		// `PlayerAnim`, so it must come after boarding.
		if(other.gameObject.tag == "truckPark")
		{
			lookAtDest = false;
			// Detaches the player's parent object from the truck, undoing
			// `ChangePlayerParentToTruck`.
			Player.transform.parent.transform.parent = null;
			
			Player.GetComponent<Controller3DExample>().JamJoystick = false;
			Player.GetComponent<Rigidbody>().isKinematic = false;
			PlayerAnim.SetTrigger("standInTruck");
			joystick.SetActive(true);
			Invoke ("Delay2", 2f);
		}
	}
	void Delay2() 
	{ 
		Constants.inTruck = true;
		getOutCollider.SetActive(true);
	}
	void SetPosition()
	{
		Player.transform.localPosition = playerTruckPos;
	}
	void jumpOff()
	{
		PlayerAnim.SetBool("jump", false);
	}
	void SlidingSoundOff()
	{
		slidingSound.Stop();
	}
	void DelayEnable()
	{	
		Vector3 cc = Player.GetComponent<CapsuleCollider> ().center;
		cc.y = 1.2f;
		Player.GetComponent<CapsuleCollider> ().center = cc;
		Player.GetComponent<CapsuleCollider> ().enabled = true;
	}
	/// <summary>
	/// Waits 2 seconds, starts the camera switch, then eases the pivot's yaw toward 90 by a
	/// fraction `Time.deltaTime` of the remaining angle each frame. It stops once the yaw is
	/// between 89 and 91. For example, at 60 fps starting from yaw 0, the first step moves about 1.5
	/// degrees (90 × 1/60).
	/// </summary>
	public IEnumerator RotateCamera() 
	{
		yield return new WaitForSeconds(2f);
		StartCoroutine(obj.GetComponent<CameraSwitch>().StartCameraSwitch());

		GameObject objCam = GameObject.FindGameObjectWithTag("CameraPivot");

		while(lerpCoBool == true)
		{
			Vector3 rot = objCam.transform.eulerAngles;
			rot = new Vector3(rot.x,
			  Mathf.LerpAngle(rot.y, 90, Time.deltaTime),
			  rot.z);
			objCam.transform.eulerAngles = rot;
			if(objCam.transform.eulerAngles.y >= (90.000f - 1.0f) && objCam.transform.eulerAngles.y <= (90.000f + 1.0f))
			{
				lerpCoBool = false;
			}
			yield return new WaitForEndOfFrame();
		}
	
	}
	public void ChangePlayerParentToTruck(GameObject obj)
	{
		// Both helpers are timed from this call: `SetPosition` runs after 1 second and
		// `DelayEnable` after 4 seconds. The parameter hides the `obj` field.
		Invoke ("DelayEnable", 4f);
		obj.transform.parent = this.gameObject.transform;
		Invoke ("SetPosition", 1.0f);
		
	}
	/// <summary>
	/// `time` grows by `time_ × deltaTime` per frame and the loop runs while it stays below
	/// `time_`, so it lasts about one second whatever `time_` is. If `time_` is 0 or less, the loop
	/// never runs.
	/// </summary>
	IEnumerator turn(GameObject lookat, float time_) {
		float time = 0.0f;
		
		while (time < time_) {
			time += time_ * Time.deltaTime;
			Player.transform.rotation = Quaternion.Lerp(Player.transform.rotation, lookat.transform.rotation, time_ * Time.deltaTime);
			yield return new WaitForEndOfFrame();
		}
		
	}
	IEnumerator StopPlayer()
	{
		true_false = false;
		Agent.enabled = false;
		GetComponent<BoxCollider>().enabled = false;
		yield return new WaitForSeconds(0.2f);
	}

}
