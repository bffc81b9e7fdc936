/*
 * A trigger on the player that keeps the enemy within reach for a close kill in
 * EnemyInKillRange. KillEnemy kills that enemy outright, with the given death type.
 */
using UnityEngine;

public class KillEnemyRange : MonoBehaviour
{
    public const int STRANGLED = 2;

    public GameObject EnemyInKillRange;

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag(Constants.TANK3D_TAG_ENEMY))
        {
            EnemyInKillRange = other.gameObject;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject == EnemyInKillRange)
        {
            EnemyInKillRange = null;
        }
    }

    public void KillEnemy(int deathType)
    {
        HealthController health = EnemyInKillRange.GetComponent<HealthController>();
        health.getHitWithDamage(health.health + 1, deathType, true);
        EnemyInKillRange = null;
    }
}
