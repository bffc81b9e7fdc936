/*
 * The gun of a firing enemy. Shoot casts a ray range units straight ahead from the gun; if the
 * first thing it meets is the player, the player takes the damage as a gunshot.
 */
using UnityEngine;

public class EnemyShooting : MonoBehaviour
{
    public float range = 60;

    public void Shoot(float damage)
    {
        RaycastHit hit;
        if (Physics.Raycast(transform.position, transform.forward, out hit, range)
            && hit.collider.CompareTag(Constants.TANK3D_TAG_PLAYER))
        {
            hit.collider.GetComponent<HealthController>().getHitWithDamage(damage, 1, true);
        }
    }
}
