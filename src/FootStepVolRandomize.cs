/*
 * Holds two footstep audio sources and starts a coroutine at start that yields one frame and then
 * ends without touching them.
 */
using UnityEngine;
using System.Collections;

public class FootStepVolRandomize : MonoBehaviour {
	public AudioSource rightFoot;
	public AudioSource leftFoot;
	// Use this for initialization
	void Start () {
		StartCoroutine (VolRandomize ());
	}
	 
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator VolRandomize()
	{
		yield return null;
	}
}
