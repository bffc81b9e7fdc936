/*
 * On start, pauses the `AudioSource` on the object tagged "BackGroundMusic", if one exists.
 */
using UnityEngine;

public class AlcatrazSoundManager : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	
		GameObject objSoundMgr = GameObject.FindGameObjectWithTag("BackGroundMusic");
		// If no such object exists, the pause is skipped and nothing is logged.
		if(objSoundMgr)
		{
			AudioSource objAudio = objSoundMgr.GetComponent<AudioSource>();
			objAudio.Pause();
		}
	}
}
