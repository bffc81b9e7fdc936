using UnityEngine;

public class maintainLocalScale : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		gameObject.transform.localScale = new Vector3(2.4f,2.4f,2.4f);
	}
}
