/*
 * Plays `walkSound` whenever any collider enters this trigger. There is no tag check, and each
 * entry restarts the clip from the beginning.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {

	public AudioSource walkSound;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void PlayWalkSound()
	{
		walkSound.Play();
	}
	void OnTriggerEnter(Collider col)
	{
		PlayWalkSound();
	}
}
