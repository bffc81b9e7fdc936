/*
 * Sets the global gun-fire tutorial flag to 1 when the player enters this trigger.
 */
using UnityEngine;

public class GunFiringTutorial : MonoBehaviour {
	void Start () {
	
	}

	void Update () {
	
	}

	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.CompareTag (Constants.TANK3D_TAG_PLAYER))
		{
			Constants.gunFireTutorial = 1;
		}
	}
}
