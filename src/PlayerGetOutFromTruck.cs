/*
 * Lets the player leave the truck. When the player enters this trigger, the jump-out animation
 * plays, `Constants.inTruck` is cleared and this box collider turns off, so it runs once. After
 * 1.7 seconds, `Delay` re-enables the `NavMeshAgent` that boarding disabled, records the tutorial
 * preference and disables every collider on the "truck"-tagged object and on `colliders`. It then
 * shows `tempState` and the kick and punch buttons.
 */
using UnityEngine;

public class PlayerGetOutFromTruck : MonoBehaviour {

	public GameObject colliders;
	public GameObject tempState;
	public GameObject kickButton;
	public GameObject punchButton;
	private GameObject player;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col)
	{
		if(col.tag == Constants.TANK3D_TAG_PLAYER)
		{
			player = col.gameObject;
			col.GetComponent<Animator>().SetTrigger("jumpOutFromTruck");

			Constants.inTruck = false;
			gameObject.GetComponent<BoxCollider> ().enabled = false;
			Invoke ("Delay", 1.7f);
		}
	}
	void Delay()
	{
		// `player` is only set on trigger entry, so `Delay` must follow a player entry.
		player.GetComponent<NavMeshAgent>().enabled = true;
		PreferenceManager.SetFireExtinguisherTutorial ();
		GameObject truck = GameObject.FindGameObjectWithTag ("truck");
		Collider[] cols = truck.GetComponents<Collider> ();
		foreach (Collider c in cols) {
			c.enabled = false;
		}
		colliders.SetActive(false);


		tempState.SetActive (true);
		kickButton.SetActive (true);
		punchButton.SetActive (true);
	}
}
