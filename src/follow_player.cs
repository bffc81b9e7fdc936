/*
 * A kid who follows the player: while is_follow_player is set, its NavMeshAgent heads for the
 * player. With CollideAndFollow it starts following once the player touches its trigger.
 * StickManSpawnManager enables it when the level starts.
 */
using UnityEngine;

public class follow_player : MonoBehaviour
{
    public bool is_follow_player;
    public bool CollideAndFollow;

    void Update()
    {
        if (is_follow_player)
        {
            GameObject player = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER);
            if (player)
            {
                GetComponent<NavMeshAgent>().SetDestination(player.transform.position);
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (CollideAndFollow && other.CompareTag(Constants.TANK3D_TAG_PLAYER))
        {
            is_follow_player = true;
        }
    }
}
