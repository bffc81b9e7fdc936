/*
 * Keeps one scene-wide instance that creates pools of five blood splats, bullet shells and fire
 * effects in Awake. It then spawns from those pools at given positions and starts each object's
 * effect. Callers reach it through Instance, which is null until Awake has run.
 */
using UnityEngine;

//This class manages all the object pools in the game.
public class PoolHandler : MonoBehaviour
{

		private static PoolHandler instance;

		public FireEffectParticleScript fireEffectPrefab;
		private int rocketQuantity = 0;
		private int fireEffectQuantity = 0;
		//--Blood splat pool
		public BloodSplatterStickMan bslpatPrefab;
		public DestroyBullet bulletPrefab;

		public static PoolHandler Instance {
				get{ return instance; }
		}

		void Awake()
		{
				instance = this;
				ObjectPool.CreatePool<BloodSplatterStickMan>(bslpatPrefab,5);
				ObjectPool.CreatePool<DestroyBullet>(bulletPrefab,5);
				ObjectPool.CreatePool<FireEffectParticleScript>(fireEffectPrefab,5);
		}

		public FireEffectParticleScript getFireEffect(Vector3 position)
		{
			// Returns the spawned effect without starting it, unlike spawnFireEffect, so the
			// caller must fire it.
			FireEffectParticleScript obj = ObjectPool.Spawn<FireEffectParticleScript> (fireEffectPrefab,position);
			return obj;
		}

		public void showSplat(Vector3 pos)
		{
				BloodSplatterStickMan obj = ObjectPool.Spawn<BloodSplatterStickMan> (bslpatPrefab,pos);
				obj.playSplat ();
		}

		public void spawnShell(Vector3 pos)
		{
				DestroyBullet obj = ObjectPool.Spawn<DestroyBullet> (bulletPrefab,pos);
				obj.playAnim();
		}
	
		public void spawnFireEffect(Vector3 pos,Vector3 angle,int matId)
		{
				FireEffectParticleScript obj = ObjectPool.Spawn<FireEffectParticleScript> (fireEffectPrefab,pos);
				obj.fire (angle,matId);
		}

}
