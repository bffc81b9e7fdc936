/*
 * Each time this object is enabled, it moves the three tweens to array position 0 and deactivates
 * itself after 2 seconds. Enabling the object again replays the animation.
 */
using UnityEngine;

public class AnimateModesDialog : MonoBehaviour {

	public AnimateTweenUsingPositionArray Surv;
	public AnimateTweenUsingPositionArray Esc;
	public AnimateTweenUsingPositionArray Riot;
	// Use this for initialization
	void OnEnable () 
	{
		// The three calls differ only in their last argument: 0.5, 0.0 and 0.25.
		Surv.MoveToPostion (0, false, 0.5f);
		Esc.MoveToPostion (0, false, 0.0f);
		Riot.MoveToPostion (0, false, 0.25f);
		Invoke ("DisableSelf", 2.0f);
	}
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void DisableSelf()
	{
		gameObject.SetActive (false);
	}
}
