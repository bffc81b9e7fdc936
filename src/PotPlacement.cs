/*
 * At start, spawns one copy of `newPot` for every object tagged "pot" and parents it under
 * `parent`. Each copy sits 5 units above its pot with identity rotation; the original pots stay in
 * place.
 */
using UnityEngine;

public class PotPlacement : MonoBehaviour {

	public GameObject parent;
	public GameObject newPot;
	private GameObject[] pots;
	
	// Use this for initialization
	void Start () {
	
		pots = GameObject.FindGameObjectsWithTag("pot");
		ReplacePot ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void ReplacePot()
	{
		for(int i = 0; i < pots.Length; i++)
		{
			// The position and rotation passed to `Instantiate` are both overwritten just below.
			GameObject newObj = Instantiate(newPot, pots[i].transform.position, pots[i].transform.localRotation) as GameObject;
			newObj.transform.parent = parent.transform;
			Vector3 pos = pots[i].transform.position;
			pos.y = pos.y + 5.0f;
			newObj.transform.position = pos;
			newObj.transform.rotation = Quaternion.identity;
		}
	}
}
