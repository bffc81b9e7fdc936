using UnityEngine;

public class jetsky_sitting_style : MonoBehaviour {
	private Animator anim;
// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
		anim.SetBool("JetSky", true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
