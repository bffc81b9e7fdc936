/*
 * Holds an inspector-set FireItemNumber and has no behaviour of its own.
 */
using UnityEngine;

public class FireStuff_data : MonoBehaviour {

    public int FireItemNumber;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        
	}
}
