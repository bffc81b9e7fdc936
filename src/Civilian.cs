/*
 * The player's wife. On an escape level she escapes with the player: once StickManSpawnManager
 * enables her, her NavMeshAgent follows the player. On other levels she stays where she was placed.
 */
using UnityEngine;

public class Civilian : MonoBehaviour
{
    public bool isEscapeLevel;

    void Update()
    {
        if (isEscapeLevel)
        {
            GameObject player = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER);
            if (player)
            {
                GetComponent<NavMeshAgent>().SetDestination(player.transform.position);
            }
        }
    }
}
