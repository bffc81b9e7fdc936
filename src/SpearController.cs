/*
 * A thrown spear that deletes itself 5 seconds after it spawns. If it first hits an object tagged
 * as enemy, it deals its damage to that object's HealthController, spawns a BloodSplat from
 * Resources at its own position, and is destroyed at once.
 */
using UnityEngine;

public class SpearController : MonoBehaviour
{
    public GameObject explosionParticle;
    public bool IsSpear;
    public float damage = 3;
    public float timeOut = 5.0f;

    // Use this for initialization
    void Start()
    {
        Invoke("DestroySpear", 5);
    }

    void OnCollisionEnter(Collision target)
    {
        // Hits on anything other than an enemy leave the spear in place until the timed
        // DestroySpear.
        ContactPoint contact = target.contacts[0];
        Quaternion rotation = Quaternion.FromToRotation(Vector3.up, contact.normal);
        if (target.gameObject.CompareTag(Constants.TANK3D_TAG_ENEMY))
        {
            target.gameObject.GetComponent<HealthController>().getHitWithDamage(damage, 1, true);
            var clone = Instantiate(Resources.Load("BloodSplat"), transform.position, Quaternion.identity) as GameObject;
            Destroy(gameObject);
        }
    }

    void OnTriggerEnter()
    {

    }

    void DestroySpear()
    {
        Destroy(gameObject);
    }
}
