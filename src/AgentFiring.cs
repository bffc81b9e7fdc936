/*
 * Handles weapon pickups the player walks into. In the super-move tutorial level only, a
 * "gun"-tagged trigger is taken once: it sets the global gun flags, plays the pick animation and,
 * one second later, destroys the pickup model and shows the held gun with a load sound. A
 * "fireThrow"-tagged trigger grants the fire thrower if it is not already held. Delay clears the
 * pick animation flag 0.4 s after either pickup.
 */
using UnityEngine;

public class AgentFiring : MonoBehaviour 
{
	public GameObject firingJoyStick; 
	public GameObject gun;
	bool alreadyHasGun = false;
	public AudioSource gunLoadSound;
	Collider gunModel;
	void Start()
	{

	}
	void Update()
	{

	}

	public void EnableGun()
	{
		// Needs gunModel to have been set by OnTriggerEnter before this runs.
		Destroy (gunModel.gameObject);
		gun.SetActive (true);
		gunLoadSound.Play ();
	}

	public void DisableGun()
	{
		gun.SetActive (false);
	}

	void OnTriggerEnter(Collider col)
	{
		if(Constants.Selected_Level == Constants.superMoveTutorial)
		{
			if (col.gameObject.tag == "gun" && alreadyHasGun == false) {
			
				Constants.gunEquiped = true;
				alreadyHasGun = true;
				Constants.playerHasGun = true;
				gunModel = col;
				// Turning off the pickup's collider stops it from triggering again while the pick
				// animation plays.
				col.gameObject.GetComponent<BoxCollider> ().enabled = false;
				this.GetComponent<Animator> ().SetBool ("pickgun", true);
			
				Invoke ("Delay", 0.4f);
				Invoke ("EnableGun", 1);
			
				Controller3DExample gunController = this.gameObject.GetComponent<Controller3DExample> ();
				// Taking the gun clears the fire thrower flag, so both weapons are never flagged
				// at once.
				if (gunController && gunController.hasFireThrower) {
					gunController.hasFireThrower = false;
				}
				Constants.pickGun++;
			}
		}
		if (col.gameObject.tag == "fireThrow") {
			Controller3DExample gunController = this.gameObject.GetComponent<Controller3DExample> ();
			if (gunController && !gunController.hasFireThrower) {
				gunController.hasFireThrower = true;
				gunModel = col;		
				col.gameObject.GetComponent<BoxCollider> ().enabled = false;
				this.GetComponent<Animator> ().SetBool ("pickgun", true);

				Invoke ("Delay", 0.4f);
				Destroy(col.gameObject,0.4f);	
			}
		}	
	}

	void Delay()
	{
		this.GetComponent<Animator> ().SetBool ("pickgun", false);
	}

}
