/*
 * When a player-tagged collider enters this trigger and the climb tutorial preference reads 1,
 * shows the climb-down object, which is never hidden here.
 */
using UnityEngine;

public class EnableClimbDown : MonoBehaviour {

    public GameObject climbDown;
    // Use this for initialization
    void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag(Constants.TANK3D_TAG_PLAYER) && PreferenceManager.getClimbTutorial() == 1)
        {
            climbDown.SetActive(true);
        }
    }
}
