/*
 * One second after Start, shows the arrow object if the selected level is listed in levels.
 */
using UnityEngine;

public class EnableArrow : MonoBehaviour {
	
	// Use this for initialization
	public int[] levels;
	public GameObject arrow;
	void Start () {
		Invoke("EnableStrangle", 1);
	}

	// Update is called once per frame
	void Update () {
	
	}

	private void EnableStrangle()
	{
		for (int i=0; i<levels.Length; i++) 
		{
			// Duplicate entries only reactivate it, and nothing here ever hides the arrow.
			if(Constants.Selected_Level == levels[i])
				arrow.SetActive(true);
		}
		
	}
	
}
