using UnityEngine;

public class medalsBar : FillerBar
{

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	private void OnEnable()
	{
		float GS = PreferenceManager.getPlayerCash();
		updateBar(GS);
	}

	private void OnDisable()
	{
	}
}
