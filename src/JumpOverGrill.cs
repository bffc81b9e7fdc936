/*
 * When the player enters, disables its NavMeshAgent and capsule collider and starts the
 * jump-over-grill animation, then clears that animation flag 0.2 s later.
 */
using UnityEngine;

public class JumpOverGrill : MonoBehaviour {

	Collider coll;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col)
	{
		if(col.CompareTag(Constants.TANK3D_TAG_PLAYER))
		{
			// The collider is kept so that DisableJump, which runs later through Invoke, can reach
			// the player's Animator.
			coll = col;
			col.gameObject.GetComponent<NavMeshAgent>().enabled = false;
			col.gameObject.GetComponent<CapsuleCollider>().enabled = false;
			col.gameObject.GetComponent<Animator>().SetBool("jumpOverGrill",true);
			Invoke("DisableJump",0.2f);
		}
	}

	void DisableJump()
	{
		coll.gameObject.GetComponent<Animator>().SetBool("jumpOverGrill",false);
	}
}
