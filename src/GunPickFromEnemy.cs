/*
 * Holds a gun object reference and has no behaviour of its own.
 */
using UnityEngine;

public class GunPickFromEnemy : MonoBehaviour {

	public GameObject gun;
	void Start () {
	
	}
	
	void Update () {
	
	}

}
