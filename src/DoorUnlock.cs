/*
 * One second after start, compares Constants.Selected_Level with each entry of levels. A match
 * freezes the rigidbody's position and rotation; when no entry matches, every trigger
 * BoxCollider on the object is disabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DoorUnlock : MonoBehaviour {

	public int[] levels;
	// Use this for initialization	
	IEnumerator Start () {
		yield return new WaitForSeconds(1.0f);
		// With levels {1, 2} and level 1 selected, the door is frozen and keeps its triggers; with
		// level 3 selected, its triggers are disabled.
		for(int i=0;i<levels.Length;i++) {
			if(Constants.Selected_Level == levels[i]) {
				GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationX|RigidbodyConstraints.FreezeRotationY| RigidbodyConstraints.FreezeRotationZ |RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ ;  
			} else if(System.Array.IndexOf(levels, Constants.Selected_Level) < 0) {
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
