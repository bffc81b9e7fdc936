/*
 * At start, switches on action buttons by level: the spear button above level 10, and the firing
 * button from level 14. It never switches any off.
 */
using UnityEngine;

public class ButtonController : MonoBehaviour {
	public GameObject spearButton;
	public GameObject firingButton;


	// Use this for initialization
	void Start () {
		UpdateButton (Constants.Selected_Level);
	}

	public void UpdateButton(int level)
	{
		if (level > 10) 
		{
			// Leaves the spear button off only on the fight level while the fight tutorial value
			// is zero.
			if (!(PreferenceManager.getFighttutorial () == 0 && Constants.Selected_Level == Constants.fightLevel)) 
			{
				spearButton.SetActive (true);
			} 
		}
		if (level >=14) 
		{
			firingButton.SetActive (true);
		}
	}
}
