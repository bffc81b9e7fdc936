/*
 * Each time the object is enabled, it calls `Recycle` on this component `recycleTime` seconds
 * later.
 */
using UnityEngine;

public class BloodSplatterStickMan : MonoBehaviour 
{

	public float recycleTime;
	public void OnEnable()
	{
		Invoke("recycleSplat",recycleTime);
	}

	void recycleSplat()
	{
		this.Recycle<BloodSplatterStickMan>();
	}
}
