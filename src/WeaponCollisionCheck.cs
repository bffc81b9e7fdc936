/*
 * The hitbox of a melee weapon (a sword, a bat, a fist or a foot). AttackAnimationEventReciever
 * turns its trigger collider on and sets canHit for the length of a swing. The first fitting body
 * the trigger meets in a swing takes hitDamage through its HealthController: for the player's
 * weapon an enemy; for an enemy's weapon the player, and only while setEnemyAttack(true) holds.
 * Nothing is hit during a down-defence animation.
 */
using UnityEngine;

public class WeaponCollisionCheck : MonoBehaviour
{
    public float hitDamage = 10;
    public bool canHit;

    private bool isPlayer = true;
    private bool isEnemyAttack;
    private bool isDownAnim;

    public void SetIsPlayer(bool player)
    {
        isPlayer = player;
    }

    public void setEnemyAttack(bool attack)
    {
        isEnemyAttack = attack;
    }

    public void SetIsDownAnim(bool down)
    {
        isDownAnim = down;
    }

    public void enableCollider()
    {
        GetComponent<Collider>().enabled = true;
    }

    public void disableCollider()
    {
        GetComponent<Collider>().enabled = false;
    }

    void OnTriggerEnter(Collider other)
    {
        if (!canHit || isDownAnim || (!isPlayer && !isEnemyAttack))
        {
            return;
        }
        if (other.CompareTag(isPlayer ? Constants.TANK3D_TAG_ENEMY : Constants.TANK3D_TAG_PLAYER))
        {
            canHit = false;
            other.GetComponentInParent<HealthController>().getHitWithDamage(hitDamage, 0, true);
        }
    }
}
