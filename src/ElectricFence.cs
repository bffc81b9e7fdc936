/*
 * Component whose Start and Update do nothing, so it adds no behaviour to its GameObject.
 */
using UnityEngine;

public class ElectricFence : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

}
