/*
 * Caches the object tagged "Fireman" at start. `Jump` is empty, so the component has no other
 * effect.
 */
using UnityEngine;

public class PlayerJumpInJeep : MonoBehaviour {

	private GameObject player;
	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag("Fireman");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void Jump()
	{

	}
}
