/*
 * Holds a bonus kind and amount. `BonusPickup` reaches the private `giveBonus` through
 * `SendMessage`. `giveBonus` passes `value` to the matching `HudScript` handler, found at `Start`,
 * and then destroys the object.
 */
using UnityEngine;

public class Bonus : MonoBehaviour
{
	public BonusType bonusType;

	public int value;

	// the hud is automatically found by type when the game start
	private HudScript      hud;

	private bool           isBonusAwarded;

	public enum BonusType {
		TIME , HEALTH , CASH , NONE , Coins
	}
	
	// Initialization
	void Start() {
		hud = (HudScript)GameObject.FindObjectOfType(typeof(HudScript));
	}

	// Per/Frame updates.
	void Update() {

	}

	// The bonus effect is triggered inside a message for Bonus Pick up.
	// Bonus is destroyed immediately to prevent multiple triggers of the bonus.
	private void giveBonus() {
		// Set on every call, even when the bonus was already awarded.
		Constants.gotGift = true;
		// `Destroy` only takes effect at the end of the frame, so this flag is what stops a second
		// call in the same frame from awarding the bonus twice. `NONE` falls through to the
		// default case and awards nothing.
		if (!isBonusAwarded) {
			switch(bonusType) {
			case BonusType.CASH:
				hud.onCashPicked(value);
				break;
			case BonusType.HEALTH:
				hud.onHealthPicked(value);
				break;
			case BonusType.TIME:
				hud.onTimePicked(value);
				break;
			default:
				break;
			}
		}
		isBonusAwarded = true;
		Destroy(gameObject);
	}
}
