/*
 * Shows the climb HUD button when the player enters this trigger. If the player is already hanging
 * and moving down (animator value below -0.2, or the climbing-down flag on pipes), it starts the
 * climb directly instead. While the climb tutorial preference is 0, it jams the joystick and turns
 * the player toward this object. On exit, the button stays up in that tutorial state unless the
 * player is hanging.
 */
using UnityEngine;

public class EnableClimbButton : MonoBehaviour {

	public GameObject HudButton;
	public GameObject climbDown;
	public bool is_Ladder;
	public bool is_onLadderTop;
	public Controller3DExample controller3D;

	void Start () {
	}

	void Update () {
	
	}

	void OnTriggerEnter(Collider other) {
		if(other.CompareTag(Constants.TANK3D_TAG_PLAYER))
		{
			climbDown.SetActive(false);
			if(is_Ladder)
			{
				if(Constants.isHangingWithObject && other.gameObject.GetComponent<Animator>().GetFloat("MoveWithLadder") < -0.2f)
				{
					other.gameObject.GetComponent<AttackAnimationEventReciever>().startLadderClimbing();
				}
				else
				{
					HudButton.SetActive(true);
					// is_onLadderTop marks the top trigger of a ladder, so only the bottom trigger
					// sets is_onladderBase.
					if(!is_onLadderTop)
						Constants.is_onladderBase = true;
					else
						Constants.is_onladderBase = false;
				}
			}
			else
			{
				if(Constants.isHangingWithObject)
				{
					if(other.gameObject.GetComponent<Animator>().GetFloat("MoveWithPipes") < -0.2f || Constants.isClimbingDown)
					{
						other.gameObject.GetComponent<AttackAnimationEventReciever>().startClimbing();
					}
					else
					{
						if(PreferenceManager.getClimbTutorial() == 0)
						{
							controller3D.JamJoystick = true;
							other.gameObject.transform.LookAt(this.transform.position);
						}
						HudButton.SetActive(true);
					}
				}
				else
				{
					if(PreferenceManager.getClimbTutorial() == 0)
					{
						controller3D.JamJoystick = true;
						other.gameObject.transform.LookAt(this.transform.position);
					}
					HudButton.SetActive(true);
				}
			}
		}
	}
	void OnTriggerExit(Collider other) {
		if(other.CompareTag(Constants.TANK3D_TAG_PLAYER))
		{
			if(PreferenceManager.getClimbTutorial() != 0 || Constants.isHangingWithObject)
			{
				HudButton.SetActive(false);
				Constants.is_onladderBase = false;
			}
		}
	}
}
