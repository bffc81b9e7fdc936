/*
 * Spins this object 6 degrees about its local up axis every frame, so its speed depends on frame
 * rate.
 */
using UnityEngine;

public class RotateBlades : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		transform.Rotate(Vector3.up * 6f);
	}
}
