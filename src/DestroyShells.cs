/*
 * Removes its game object one second after Start runs.
 */
using UnityEngine;

public class DestroyShells : MonoBehaviour {
	
	void Start () 
	{
	Invoke ("DestroyMe", 1);
	}
	
	void Update () 
	{
	
	}
	public void DestroyMe()
	{
		Destroy(this.gameObject);
	}
}
