/*
 * A short-lived explosion. On Start it plays its clip through its own AudioSource, turns off its
 * CapsuleCollider after 0.1 s and deactivates itself after 5 s. Collisions in that window are
 * handled in OnCollisionEnter. An enemy takes 5000 damage with this object's DeathType. A
 * Vault-tagged object has its constraints freed, is pushed toward negative x and gets a
 * DoorExplosion effect half a unit above it.
 */
using UnityEngine;
using System.Collections;

public class ExplosionScript : MonoBehaviour {
    public GameObject DoorExplosion;
    public AudioClip ExplosionSound;
    public int DeathType;
	// Use this for initialization
	void Start () {
        Invoke("DestroyNow", 0.1f);
        Invoke("DisableEffect", 5.0f);
        playSound(ExplosionSound);
    }

	// Update is called once per frame
	void Update () {
	
	}

    void playSound(AudioClip sound)
    {
        gameObject.GetComponent<AudioSource>().PlayOneShot(sound);
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag.Equals(Constants.TANK3D_TAG_ENEMY))
        {
            HealthController healthController = collision.gameObject.GetComponent<HealthController>();

            healthController.getHitWithDamage(5000, DeathType, true);
        }
        else if (collision.gameObject.tag.Equals("Vault"))
        {
            StartCoroutine(addForce(collision));
            Instantiate(DoorExplosion, new Vector3(collision.transform.position.x, collision.transform.position.y+0.5f, collision.transform.position.z), Quaternion.identity);
        }

    }

    IEnumerator addForce(Collision col)
    {
        // count starts at 1, so the body runs once: one AddForce of (-100, 0, 0) in the default
        // force mode, then a one-second wait before the coroutine ends.
        int count = 1;
        while (count > 0)
        {
            if (col.gameObject.GetComponent<Rigidbody>() != null)
            {
                col.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                col.gameObject.GetComponent<Rigidbody>().AddForce(new Vector3(-100, 0, 0));
            }
            count--;
            yield return new WaitForSeconds(1);
        }
    }

    void DestroyNow()
    {
        gameObject.GetComponent<CapsuleCollider>().enabled = false;
    }

    void DisableEffect()
    {
        gameObject.SetActive(false);
    }
}
