/*
 * Drops one pooled bomb after each spawn. dropBomb resets the visuals, and the bomb falls until it
 * is at most 0.5 above the given player height. It then hides its mesh, turns on the particle
 * emitter and its collider, and returns itself to the pool after RECYCLE_TIME seconds.
 */
using UnityEngine;
using System.Collections;

public class AirStrikeBomb : MonoBehaviour {


	private float speed = 30;
	private float playerY;
	private float diff;
	private const float RECYCLE_TIME = 1.5f;
	public  ParticleEmitter particles;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}

	void onSpawn()
	{
		GetComponent<Renderer>().enabled = true;
		particles.emit = false;
		particles.GetComponent<Collider>().enabled = false;
	}

	public void dropBomb(float pY)
	{
		onSpawn ();
		playerY = pY;
		StartCoroutine ("drop");
	}
	
	IEnumerator drop()
	{
		while (true) {
			yield return new WaitForEndOfFrame();
			diff = transform.position.y - playerY;
			// Translate works in the bomb's own axes, so a spawn rotation tilts the fall away from
			// straight down, at 30 units per second.
			transform.Translate(0, -(speed * Time.deltaTime), 0);
			
			if (diff <= 0.5f) { 
				StopCoroutine("drop");
				playExplosion();
			}
			yield return Methods._sync(this);
		}
	}

	void playExplosion()
	{
		Methods.playSound (GetComponent<AudioSource>());
		GetComponent<Renderer>().enabled = false;
		particles.GetComponent<Collider>().enabled = true;
		particles.emit = true;
		StartCoroutine ("recycleBomb");
	}

	IEnumerator recycleBomb()
	{
		yield return new WaitForSeconds (RECYCLE_TIME); 
		this.Recycle ();
	}

}
