/*
 * Runs a coroutine, started and stopped by name, that waits fireRate seconds per loop until the
 * player dies. animateMuzzle shows the muzzle at its saved scale and shrinks it to zero over one
 * second before hiding it.
 */
using UnityEngine;
using System.Collections;

public class ShipFireScript : MonoBehaviour {

	public GameObject Muzzle;

	public float fireRate;
	public int damage;
	public AudioSource fireSound;
	PlayerScript player;
	Vector3 MuzzleScale;
	// Use this for initialization
	void Awake () {
		player =Methods.getPlayer().GetComponent<PlayerScript>();
		MuzzleScale=Muzzle.transform.localScale;
	}
	
	public void startFiring () {
		StartCoroutine("fireRoutine");
	}

	public void stopFiring()
	{
		StopCoroutine ("fireRoutine");
	}

	IEnumerator fireRoutine()
	{
		while (!player.isPlayerDead()) {

			yield return new WaitForSeconds(fireRate);
		}
	}

	void animateMuzzle()
	{
		Muzzle.SetActive (true);
		Muzzle.transform.localScale = MuzzleScale;
		LeanTween.scale (Muzzle, Vector3.zero, 1).setOnComplete(onMuzzleComplete);
	}

	void onMuzzleComplete()
	{
		Muzzle.SetActive (false);
	}
}
