/*
 * One second after start, compares Constants.Selected_Level with each entry of levels. A match
 * freezes the rigidbody's position and rotation, and a non-match disables every trigger
 * BoxCollider on the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DoorUnlock : MonoBehaviour {

	public int[] levels;
	// Use this for initialization	
	IEnumerator Start () {
		yield return new WaitForSeconds(1.0f);
		// Each entry acts on its own. With levels {1, 2} and level 1 selected, the door is frozen,
		// and the entry 2 also disables its triggers.
		for(int i=0;i<levels.Length;i++) {
			if(Constants.Selected_Level == levels[i]) {
				GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationX|RigidbodyConstraints.FreezeRotationY| RigidbodyConstraints.FreezeRotationZ |RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ ;  
			} else {
				BoxCollider[] collide = GetComponents<BoxCollider>();
				foreach(BoxCollider bx in collide) {
					if(bx.isTrigger ) {
						bx.enabled = false;
					}
				}
			}
		}
	}
}
