/*
 * Plays a gate sequence. It waits four seconds, opens the gate animation, starts the sliding sound
 * for nine seconds, and swaps the CameraPivot object for the parking camera for five seconds.
 */
using UnityEngine;
using System.Collections;

public class CameraSwitch : MonoBehaviour {

	public GameObject parkingCam ;

	CameraFade fade;
	GameObject obj;
	public AudioSource slidingSound;

	void Start () 
	{
		obj = GameObject.FindGameObjectWithTag ("CameraPivot");
	}
	
	void Update () 
	{
	
	}

	void SlidingSoundOff()
	{
		slidingSound.Stop();
	}

	/// <summary>
	/// This is a coroutine, so it must be started with StartCoroutine; calling it directly runs
	/// nothing.
	/// </summary>
	public IEnumerator StartCameraSwitch()
	{
		yield return new WaitForSeconds(4);
		GameObject.Find("Environment").GetComponent<Animator> ().SetBool("openGate", true);
		slidingSound.Play();
		Invoke("SlidingSoundOff",9);
		obj.SetActive (false);
		parkingCam.SetActive (true);
		yield return new WaitForSeconds(5);
		obj.SetActive (true);
		parkingCam.SetActive (false);

	}
}
