/*
 * The patrol points of the enemy or civilian placed at this level marker; StickManSpawnManager hands
 * them to the spawned EnemyPetrol or CivilianPetrol.
 */
using UnityEngine;

public class PetrolPositions : MonoBehaviour
{
    public Transform[] PetrolPositionsList;
}
