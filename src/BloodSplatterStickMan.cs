/*
 * Each time the object is enabled, it calls `Recycle` on this component `recycleTime` seconds
 * later. `playSplat` plays the splat's particle systems (PoolHandler calls it on a pooled splat,
 * also known as BloodSplatScript).
 */
using UnityEngine;

public class BloodSplatterStickMan : MonoBehaviour 
{

	public float recycleTime;
	public void OnEnable()
	{
		Invoke("recycleSplat",recycleTime);
	}

	public void playSplat()
	{
		foreach (ParticleSystem splat in GetComponentsInChildren<ParticleSystem>())
			splat.Play();
	}

	void recycleSplat()
	{
		this.Recycle<BloodSplatterStickMan>();
	}
}
