/*
 * Deals the player a 1000-damage hit when Escape runs while the animator's Translate value is
 * above 4.
 */
using UnityEngine;

public class Level10Escape : MonoBehaviour {
	public Animator playerAnimator;
	public HealthController playerHealthController;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void Escape()
	{
		if (playerAnimator.GetFloat("Translate")>4f)
		playerHealthController.getHitWithDamage(1000f, 0, true);
	}
}
