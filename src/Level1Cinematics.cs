/*
 * Has empty `Start` and `Update` methods, so the component does nothing at runtime.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level1Cinematics : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
