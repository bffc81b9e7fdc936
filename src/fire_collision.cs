/*
 * Puts out a fire with water and burns the player. When a waterSpray-tagged collider enters the
 * trigger, a loop starts that lowers this particle system's emission once per second, and lowers
 * the glow and sparkle emissions in proportion. When the fire's emission reaches zero, the object
 * is destroyed and Constants.isFire is set. A player who enters takes set_damage through
 * HealthController every two seconds until leaving. The boolean flags and the running loops'
 * handles keep at most one loop of each kind running, also when the collider leaves and comes
 * back before its loop's next check.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class fire_collision : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
		
	}

	private bool is_water;
	public GameObject sparkles;
	public GameObject Glow;

	public float emmision_decrease_rate= 2;

	private float sparkles_decrease_rate;
	private float glow_decrease_rate;

	public float set_damage; 

	private bool is_player_enter;
	private Coroutine water_loop, player_loop;


	void Start(){
		// The rates are scaled so all three systems reach zero together. For example, a fire at
		// 20, sparkles at 10 and a step of 2 give a sparkle step of 10 × 2 / 20 = 1, and both hit
		// 0 after 10 seconds.
		sparkles_decrease_rate = (sparkles.GetComponent<ParticleSystem> ().emissionRate *emmision_decrease_rate) / (1f*(GetComponent<ParticleSystem> ().emissionRate));
		glow_decrease_rate = (Glow.GetComponent<ParticleSystem> ().emissionRate *emmision_decrease_rate) / (1f*(GetComponent<ParticleSystem> ().emissionRate));
	}

	void OnTriggerEnter(Collider other){

		if (other.CompareTag("waterSpray") && is_water == false) {
			is_water = true;
			if (water_loop == null)
				water_loop = StartCoroutine (decrease_emmission ());
		}

		if (other.CompareTag (Constants.TANK3D_TAG_PLAYER) && is_player_enter == false){
			is_player_enter = true;

			if (player_loop == null)
				player_loop = StartCoroutine (decrease_player_health(other.gameObject));
		}
	}

	void OnTriggerExit(Collider other){
		Debug.Log ("Collision Exit");
		if (other.CompareTag ("waterSpray") && is_water == true) {
			is_water = false;
		}
		
		if (other.CompareTag (Constants.TANK3D_TAG_PLAYER)) {
			is_player_enter = false;
		}
	}

	IEnumerator decrease_player_health(GameObject other){
		// Damage is applied once on entry. After the player leaves, the loop ends only at the next
		// two-second check; a player back by then stays in this loop.
		while(is_player_enter){
			other.gameObject.GetComponent<HealthController>().getHitWithDamage(set_damage,0,false);
			yield return new WaitForSeconds (2f);
		}
		player_loop = null;
		yield return new WaitForSeconds (0.1f);
	}

	IEnumerator decrease_emmission(){
		while (is_water) {
			GetComponent<ParticleSystem> ().emissionRate = GetComponent<ParticleSystem> ().emissionRate - emmision_decrease_rate;

			Glow.GetComponent<ParticleSystem> ().emissionRate = Glow.GetComponent<ParticleSystem> ().emissionRate - glow_decrease_rate;
			sparkles.GetComponent<ParticleSystem> ().emissionRate = sparkles.GetComponent<ParticleSystem> ().emissionRate - sparkles_decrease_rate;

			if (GetComponent<ParticleSystem> ().emissionRate <= 0) {
				// Destroy takes effect at the end of the frame, so the lines after it still run.
				Destroy (this.gameObject);
				is_water = false;
				Constants.isFire = true;
			}

			yield return new WaitForSeconds (1f);
		}
		water_loop = null;
		yield return new WaitForSeconds (0.1f);
	}
}
