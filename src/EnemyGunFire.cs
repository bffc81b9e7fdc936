/*
 * Handles an enemy's gunfire visuals. OnGunFired sets the TriggerAttack2 trigger on this object's
 * Animator and casts a ray up to 60 units forward from GunPos. animatemuzzle shows the muzzle
 * object for a tenth of a second. The shared fire sound source is found by tag at Start, and the
 * first EnemyShooting in this object or its children is cached on every enable.
 */
using UnityEngine;
using System.Collections;

public class EnemyGunFire : MonoBehaviour {
    public GameObject Gun;
    public GameObject GunPos;
    public GameObject GunButton;
    public GameObject Muzzle;
    AudioSource gunfiresound;
    EnemyShooting enemy_shoot;
	// Use this for initialization
	void Start () {
        gunfiresound = GameObject.FindGameObjectWithTag("EnemyFireSound").GetComponent<AudioSource>();
    }

    void OnEnable()
    {
        // Reading element 0 throws if there is no EnemyShooting on this object or its children.
        enemy_shoot = gameObject.GetComponentsInChildren<EnemyShooting>()[0];
    }

    // Update is called once per frame
    void Update () {
	
	}

    public void OnGunFired(float damage)
    {
        gameObject.GetComponent<Animator>().SetTrigger("TriggerAttack2");
        
        RaycastHit GunMissData;

        if (Physics.Raycast(GunPos.transform.position, GunPos.transform.forward, out GunMissData, 60))
        {
        }
    }

    IEnumerator animatemuzzle()
    {
        Muzzle.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        Muzzle.SetActive(false);
    }
}
