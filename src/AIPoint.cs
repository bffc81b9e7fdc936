/*
 * Marker component whose objects LadderIK collects as patrol waypoints.
 */
using UnityEngine;

public class AIPoint : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
