/*
 * Trigger zone that sets enemies on fire. When an enemy-tagged collider enters, its
 * HealthController fire flags are set, its on-fire object is shown and isInFireDamage is called.
 * On exit the flags are cleared.
 */
using UnityEngine;

public class EnemyInfire : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.CompareTag(Constants.TANK3D_TAG_ENEMY))
        {
            // Assumes every enemy-tagged object carries a HealthController; there is no null check
            // on entry, unlike on exit.
            HealthController healthcontroller = col.gameObject.GetComponent<HealthController>();
            healthcontroller.isInFire = true;
            healthcontroller.startFire = true;
            healthcontroller.zombieOnFire.SetActive(true);
            healthcontroller.isInFireDamage();
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.CompareTag(Constants.TANK3D_TAG_ENEMY))
        {
            HealthController healthcontroller = col.gameObject.GetComponent<HealthController>();
            if (healthcontroller && healthcontroller.isInFire)
            {
                healthcontroller.startFire = false;
                healthcontroller.isInFire = false;
            }
        }
    }

}
