/*
 * Sits on an enemy beside its AIController, which sets isInsideDodgeArea while the player is
 * within the enemy's attack range.
 */
using UnityEngine;

public class EnemyController : MonoBehaviour
{
    public bool isInsideDodgeArea;
}
