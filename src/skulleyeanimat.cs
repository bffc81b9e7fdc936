using UnityEngine;
using System.Collections;

public class skulleyeanimat : MonoBehaviour {

	public float waittime;
	public GameObject eye;
	bool flag;

	// Use this for initialization
	void Start () {
		StartCoroutine (eyeAnimation ());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator eyeAnimation()
	{
		while (true) {
			eye.SetActive(!flag);
			flag = !flag;
			yield return new WaitForSeconds (waittime);
		}
	}
}
