/*
 * When any collider enters this trigger, it waits one second, then fades the screen to black over
 * three seconds. After that it clears the overlay and runs the cinematic's stand, camera-out and
 * unparent steps.
 */
using UnityEngine;

public class CopterLanded : MonoBehaviour {

	public AgentCinematics cine;
	public CameraFade fade;

	void Start () 
	{

	}

	void Update () 
	{

	}

	void OnTriggerEnter(Collider col) 
	{
		Invoke ("Delayfade", 1);
	}

	public void Delayfade()
	{
		fade.m_TargetScreenOverlayColor.a = 1;
		fade.StartFade(Color.black, 3);
		Invoke ("FadeOut", 3);
	}

	public void FadeOut()
	{
		fade.SetScreenOverlayColor(Color.clear);
		cine.AgentStand ();
		cine.MoveCameraOut ();
		cine.RemoveCameraAndAgentParent ();
	}
}
