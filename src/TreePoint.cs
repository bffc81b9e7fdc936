/*
 * A component with empty Start and Update that holds no state and does nothing.
 */
using UnityEngine;

public class TreePoint : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
