using UnityEngine;

public class pointToCamera : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		gameObject.transform.rotation = Quaternion.Euler(Vector3.zero);
	}
}
