/*
 * The level's enemy spawn manager as LevelSwitchHandler holds it; nothing calls on it.
 */
using UnityEngine;

public class EnemySpawnManager : MonoBehaviour
{
}
