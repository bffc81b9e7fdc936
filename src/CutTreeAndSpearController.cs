/*
 * Loads the spear count from preferences at start and shows it in a label. Each use lowers it by
 * one, and touching a pickup raises it by five and destroys the pickup; the spear button is shown
 * or hidden to match.
 */
using UnityEngine;
using UnityEngine.UI;

public class CutTreeAndSpearController : MonoBehaviour {
	/// <summary>
	/// Static, so every instance and any other script share a single count.
	/// </summary>
	public static int TOTAL_SPEARS = 0;
	public GameObject spearButton;
	public Text spearValue;
	// Use this for initialization
	void Start () {
		TOTAL_SPEARS = PreferenceManager.GetSpears ();
		spearValue.text = TOTAL_SPEARS.ToString();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void UpdateSpearValue()
	{
		TOTAL_SPEARS-=1;
		spearValue.text = TOTAL_SPEARS.ToString();
		PreferenceManager.SetSpear ();
		// Hides the button only when the count lands exactly on zero.
		if(TOTAL_SPEARS == 0)
		{
			spearButton.SetActive (false);
		}
	}

	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag=="spearPickUp")
		{
			TOTAL_SPEARS += 5;
			spearValue.text = TOTAL_SPEARS.ToString();
			PreferenceManager.SetSpear ();
			Destroy(col.gameObject);
			spearButton.SetActive (true);
		}
	}
}
