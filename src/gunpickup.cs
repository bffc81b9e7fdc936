/*
 * When the selected level is the gun tutorial and the gun-fire tutorial preference reads 0, turns
 * on the gun collider at start.
 */
using UnityEngine;

public class gunpickup : MonoBehaviour
{
    public GameObject guncollider;

    // Use this for initialization
    void Start()
    {
        if (Constants.Selected_Level == Constants.gunTutorial && PreferenceManager.GetGunFireTutorial() == 0)
        {
            guncollider.SetActive(true);
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.CompareTag(Constants.TANK3D_TAG_PLAYER) && Constants.Selected_Level == Constants.gunTutorial && Constants.is_tutorialStarted)
        {
        }
    }
}
