/*
 * Moves the player through a tunnel. When the player enters, it records the player's local
 * position, shows the fade overlay, plays the fade sound, turns off the NavMeshAgent and shifts
 * the player's parent by end_position_offset. After 0.3 seconds it restores the local position and
 * turns the agent back on. The fade is hidden about 11 seconds after entry.
 */
using System.Collections;
using UnityEngine;

public class tunnelpassgae : MonoBehaviour {

	public Vector3 end_position_offset;
	public GameObject fadeIn;
    private AudioSource fadeInSound;
    private Vector3 playertransform;
	// Use this for initialization
	void Start () {
        fadeInSound = GameObject.FindGameObjectWithTag("FadeSound").GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == Constants.TANK3D_TAG_PLAYER)
		{
            playertransform = other.gameObject.transform.localPosition;
			fadeIn.SetActive(true);
            // The agent is switched off before the parent is moved and stays off until
            // EnableNavMesh runs.
            other.gameObject.GetComponent<NavMeshAgent>().enabled = false;
            fadeInSound.Play();
			Invoke("tempfunction",1.0f);
			other.gameObject.transform.parent.transform.position += end_position_offset;
            StartCoroutine(EnableNavMesh(other));
		}
    }

    IEnumerator EnableNavMesh(Collider obj)
    {
        yield return new WaitForSeconds(0.3f);
        // Restoring the saved local position puts the player back at its offset inside the moved
        // parent.
        obj.gameObject.transform.localPosition = playertransform;
        obj.gameObject.GetComponent<NavMeshAgent>().enabled = true;
    }

	void tempfunction()
	{
		// Together with the 1-second Invoke above, this hides the fade 11 seconds after entry.
		Invoke("ResetFade",10.0f);
	}
	
	void ResetFade()
	{
		fadeIn.SetActive(false);
		Color color = Color.black;
		color.a = 255;
	}
}
