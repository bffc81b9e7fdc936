/*
 * Runs a helicopter intro cutscene. Start hides the HUD and the gameplay camera. Seven seconds
 * later the camera snaps to a point beside the copter and is parented to it, so it rides along.
 * The later steps are called from outside: standing the agent, pulling the camera out, and
 * unparenting. Unparenting leads to takeoff one second later, and CinematicEnd runs two seconds
 * after that to bring the HUD and gameplay camera back.
 */
using UnityEngine;

public class AgentCinematics : MonoBehaviour 
{
	public GameObject camera;
	public GameObject cameraTarget;
	public GameObject copter;
	public GameObject rotateCameraTarget;
	public GameObject agentStandPosition;
	public Animator anim;
	public Animator copterAnim;
	public GameObject agent;
	public GameObject HUD;
	public GameObject gamePlayCamera;

	void Start()
	{
		// Invoke finds the method by its name string, so renaming MoveCameraSideOfCopter silently
		// breaks this call.
		Invoke ("MoveCameraSideOfCopter", 7);
		PlayCinematics ();
	}
	void Update()
	{

	}

	public void PlayCinematics()
	{
		HUD.SetActive(false);
		gamePlayCamera.SetActive (false);
	}

	public void MoveCameraSideOfCopter()
	{
		camera.transform.position = cameraTarget.transform.position; 
		camera.transform.rotation = cameraTarget.transform.rotation;
		camera.transform.parent = copter.transform;
	}

	public void AgentStand()
	{
		anim.SetBool ("isStand", true);
		agent.transform.position = agentStandPosition.transform.position;
		agent.transform.rotation = agentStandPosition.transform.rotation;
	}

	public void MoveCameraOut()
	{
		camera.transform.position = rotateCameraTarget.transform.position; 
		camera.transform.rotation = rotateCameraTarget.transform.rotation;
	}

	public void RemoveCameraAndAgentParent()
	{
		// The camera was parented to the copter earlier; moving it and the agent under this object
		// means the takeoff animation no longer carries them.
		agent.transform.parent = this.gameObject.transform;
		camera.transform.parent = this.gameObject.transform;
		Invoke("CopterTakeOff",1);
	}

	public void CopterTakeOff()
	{
		copterAnim.SetBool ("isTakeOff", true);
		Invoke ("CinematicEnd", 2);
	}

	public void CinematicEnd()
	{
		this.gameObject.SetActive (false);
		HUD.SetActive (true);
		gamePlayCamera.SetActive (true);
	}
}
