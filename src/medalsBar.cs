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
		updateBar(PreferenceManager.getPlayerCash());
	}

	private void OnDisable()
	{
	}
}
