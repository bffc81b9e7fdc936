using UnityEngine;

public class HackingTable : MonoBehaviour {

	public int[] levels;
	// Use this for initialization
	void Start () 
	{
		for(int i=0;i<levels.Length;i++)
		{
			if(Constants.Selected_Level == levels[i])
			{
				GetComponent<BoxCollider>().enabled = true;
			}
		}
	}
	// Update is called once per frame
	void Update () 
	{
	
	}
}
