/*
 * Bullet behaviour. It destroys itself three seconds after spawning, or on its first collision
 * with anything not tagged "Rocket". Hitting an enemy-tagged object applies damage through that
 * object's HealthController and spawns a BloodSplat prefab, loaded from Resources, at the bullet's
 * position.
 */
using UnityEngine;

public class BulletController :  MonoBehaviour {
	
	
	public GameObject explosionParticle;
	
	public bool IsBullet;
	
	/// <summary>
	/// FireController overwrites this with its own damage value on every shot.
	/// </summary>
	public float damage = 3f;
	
	public float timeOut = 5.0f;
	
	void Start () {
		Invoke ("DestroyBullet", 3);

	}
	
	void OnCollisionEnter (Collision target) {
		
		// Rocket contacts are ignored completely, so the bullet is not destroyed and keeps flying.
		if(target.gameObject.CompareTag("Rocket")){
			return;	
		}
		
		ContactPoint contact = target.contacts[0];
		
		Quaternion hitRotation = Quaternion.FromToRotation(Vector3.up, contact.normal);
			
				if(target.gameObject.CompareTag(Constants.TANK3D_TAG_ENEMY)){
		
					target.gameObject.GetComponent<HealthController>().getHitWithDamage(damage,1, true);
					GameObject hit = Instantiate(Resources.Load("BloodSplat"), transform.position, Quaternion.identity) as GameObject;
					
			}
		Destroy(gameObject);
	}
	void KillObject(){
		ParticleEmitter emitterComponent = gameObject.GetComponentInChildren<ParticleEmitter> ();
		if (emitterComponent != null) {
			emitterComponent.emit = false;	
		}
		
		ParticleAnimator animatorComponent = gameObject.GetComponentInChildren<ParticleAnimator>();

		if (animatorComponent != null) {
				animatorComponent.autodestruct = true;
		}
		
		transform.DetachChildren ();
		Destroy (gameObject);
	}
	void DestroyBullet()
	{
		Destroy (gameObject);
	}
}
