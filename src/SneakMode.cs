/*
 * Each tap on `tapScreen` toggles the player between sneaking and standing. The decision is read
 * from the animator's "SneakMode" float. Sneaking sets `Controller3DExample.ifSneakMode`, moves
 * the foot objects to the sneak markers and lowers footstep volume to 0.3. Standing undoes all of
 * this and sets volume to 1. The two coroutines ramp the same float in steps of 0.05 per frame.
 */
using UnityEngine;
using System.Collections;

public class SneakMode : MonoBehaviour 
{


	public CNAbstractController tapScreen;

	public Animator playerAnim;
	public AudioSource rightFootAudio;
	public AudioSource leftFootAudio;
	public GameObject RightFoot;
	public GameObject LeftFoot;
	
	
	public Transform standLeftPos;
	public Transform standRightPos;
	
	public Transform sneakLeftPos;
	public Transform sneakRightPos;
	
	

	// Use this for initialization
	void Start () 
	{
		// An empty handler is added first; `ModeChange` is subscribed once, right after it.
		tapScreen.FingerTouchedEvent += (obj) => {};

		tapScreen.FingerTouchedEvent += ModeChange;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	public  void ModeChange(CNAbstractController obj)
	{	
		if(tapScreen != null)
		{
			// An exact comparison, so any non-zero value, even a midway 0.5, takes the standing
			// branch.
			if(playerAnim.GetFloat("SneakMode")== 0)
			{
				// Only a 0 value is raised to 1; the standing branch always resets it to 0.
				if(Constants.sneakMode == 0)
				{
					Constants.sneakMode = 1;
				}
				playerAnim.SetFloat("SneakMode",1);
				this.gameObject.GetComponent<Controller3DExample>().ifSneakMode = true;
				RightFoot.transform.position = sneakRightPos.position;
				LeftFoot.transform.position = sneakLeftPos.position;
				rightFootAudio.volume = 0.3f;
				leftFootAudio.volume = 0.3f;
				
			}
			
			else
			{
				Constants.sneakMode = 0;
				playerAnim.SetFloat("SneakMode",0);
				this.gameObject.GetComponent<Controller3DExample>().ifSneakMode = false;
				RightFoot.transform.position = standRightPos.position;
				LeftFoot.transform.position = standLeftPos.position;
				rightFootAudio.volume = 1;
				leftFootAudio.volume = 1;
			}
		}
		
	}

	
	IEnumerator ChangeToSneak()
	{
		float transition = 0.0f;
		// Adds 0.05 per frame while the value is at most 0.9, so it stops after roughly 18–19
		// frames near 0.9–0.95. It never writes exactly 1.
		while(transition <= 0.9f)
		{
			yield return new WaitForEndOfFrame();
			transition += 0.05f;
			playerAnim.SetFloat("SneakMode",transition);
			
		}
		
		yield return null;
	}
	
	IEnumerator ChangeToIdle()
	{
		float transition = 1.0f;
		while(transition > 0.1f)
		{
			yield return new WaitForEndOfFrame();
			transition -= 0.05f;
			playerAnim.SetFloat("SneakMode",transition);
		}
		
		// Forcing exactly 0 matters because `ModeChange` compares the float to 0 exactly.
		transition = 0.0f;
		playerAnim.SetFloat("SneakMode",transition);
		
		yield return null;
	}
}
