/*
 * Runs on the player. On entering a collider that carries a `Bonus`, it plays the collect sound
 * and triggers `giveBonus`. It then refills energy from the `FruitEnergy` on the same object and
 * shows an "Energy Boosted" text tweened toward `energyTarget`, which is hidden after 5 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class BonusPickup : MonoBehaviour {

	public AudioClip CollectSound;
	public HealthController playerHealth;
	public Image healthBar;
	public Text energyAdded;
	public GameObject energyTarget;



	// Use this for initialization
	void Start () {
	
	}

	public void RefillEnergy(GameObject meat)
	{
		// The bonus object must also carry `FruitEnergy`.
		float energyValue = meat.GetComponent<FruitEnergy>().energyValue;
		// Health and bar are raised and clamped separately. For example, health 90 and bar 0.9
		// with `energyValue` 25 become 115 → 100 and 1.15 → 1.
		playerHealth.health += energyValue;
		healthBar.fillAmount += energyValue / 100;
		if(playerHealth.health > 100f)
		{
			playerHealth.health = 100f;
		}
		if(healthBar.fillAmount > 1.0f)
		{
			healthBar.fillAmount = 1f;
		}
	}

	// BONUS
	void OnTriggerEnter(Collider hit) {
		// Check to see if the collider carries a bonus
		if(hit.transform.GetComponent<Bonus>() != null) {
			// Needs an `AudioSource` on this object, because `playSound` uses it.
			playSound(CollectSound);
			// Roll the bonus effect.
			hit.transform.SendMessage(
				"giveBonus",SendMessageOptions.RequireReceiver);

			// The `Destroy` inside `giveBonus` is deferred until the end of the frame, so the
			// `Bonus` and `FruitEnergy` reads here still find their components.
			int takenGift = hit.transform.GetComponent<Bonus>().value;
			RefillEnergy(hit.gameObject);
			// While the text is visible, further pickups neither restart the tween nor the
			// 5-second timer.
			if(!energyAdded.gameObject.activeSelf)
			{
				energyAdded.gameObject.SetActive(true);
				energyAdded.text = "+ " + "Energy Boosted";
				// The tween is set to last 60 seconds, but `HideCashText` stops it at 5 seconds,
				// so the text covers only part of the way.
				iTween.MoveTo(energyAdded.gameObject, iTween.Hash("position",energyTarget.transform.position, "time", 60));
				Invoke ("HideCashText", 5f);
			}
		}
	}
	void HideCashText()
	{
		iTween.Stop(energyAdded.gameObject);
		// Resets the text to its fixed start point so the next pickup begins from there.
		energyAdded.gameObject.transform.localPosition = new Vector3( 0, -273f, 0);
		energyAdded.gameObject.SetActive(false);
	}

	// Helper playSound
	private void playSound(AudioClip sound) {
		if(sound!=null) {
			gameObject.GetComponent<AudioSource>().PlayOneShot(sound);
		}
	}

	// Update is called once per frame
	void Update () {
	}
}
