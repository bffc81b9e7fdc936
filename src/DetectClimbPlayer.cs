/*
 * Trigger on climbable surfaces that drives the shared climb flags in Constants. A hand entering
 * starts the climb animation once. On ladders, the player's body entering or leaving toggles the
 * ladder-top flag.
 */
using UnityEngine;

public class DetectClimbPlayer : MonoBehaviour {

	public Animator anim;
	public bool is_ladder;

	void OnTriggerEnter(Collider other) 
	{
		if(is_ladder)
		{
			if(other.CompareTag(Constants.playerHand) && !Constants.isWallClimbing && Constants.canMoveUp)
			{
				Constants.isWallClimbing = true;
				anim.SetBool("ClimbOnLadderEnd", true);
			}
			else  if(other.CompareTag(Constants.TANK3D_TAG_PLAYER) && !Constants.isHangingWithObject)
			{
				Constants.is_onladderTop = true;
			}
			else
			{
				// Any other collider entering the ladder trigger also clears the ladder-top flag.
				Constants.is_onladderTop = false;
			}
		}
		else
		{
			if(other.CompareTag(Constants.playerHand) && !Constants.isWallClimbing)
			{
				Constants.isWallClimbing = true;
				anim.SetBool("climbWall", true);

			}

		}
	}

	void OnTriggerExit(Collider other) 
	{
		if(other.CompareTag(Constants.TANK3D_TAG_PLAYER))
		{
			Constants.is_onladderTop = false;
		}
	}
}
