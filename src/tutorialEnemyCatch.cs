/*
 * In the fight tutorial, until that tutorial is recorded as done, turns on every collider on this
 * object at start and again whenever it is enabled. The first time the player enters the trigger,
 * it adds one to Constants.tutorialIncremental.
 */
using UnityEngine;

public class tutorialEnemyCatch : MonoBehaviour {

	private bool local_Lock = false;
    // Use this for initialization
    void Start () {
		if(Constants.Selected_Level == Constants.fightLevel && PreferenceManager.getFighttutorial() !=1)
		{
			Collider[] cols = gameObject.GetComponents<Collider>();
			foreach(Collider col in cols)
			{
				col.enabled = true;
			}
		}
    }

	void OnEnable()
	{
		// Repeats the Start check so that an object enabled again later also gets its colliders
		// back.
		if(Constants.Selected_Level == Constants.fightLevel && PreferenceManager.getFighttutorial() !=1)
		{
			Collider[] cols = gameObject.GetComponents<Collider>();
			foreach(Collider col in cols)
			{
				col.enabled = true;
			}
		}
	}

	void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag(Constants.TANK3D_TAG_PLAYER) && Constants.Selected_Level == Constants.fightLevel && PreferenceManager.getFighttutorial() !=1
			&& !local_Lock)
        {
            // local_Lock lets each instance add only one to the shared counter, however often the
            // player enters.
            local_Lock = true;
            Constants.tutorialIncremental++;
            GameObject obj = gameObject.transform.parent.gameObject;
        }
    }
}
