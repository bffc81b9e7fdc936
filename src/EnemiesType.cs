/*
 * Holds per-enemy settings as public fields: stopping distance, attack range, acceleration,
 * Shamble, firing and fear flags, and a category from the enum; it has no behaviour of its own.
 */
using UnityEngine;

public class EnemiesType : MonoBehaviour{
    public enemyType type;
    public float NavAgentStoppingDistance = 3.5f;
    public float AttackThreshHold = 3.5f;
    public float Acceleration = 8.0f;
    public float Shamble = 2.0f;
    public bool is_firing = false;
    public bool isHumanFearingAnimal;
    public enum enemyType
    {
        Guards,
        British,
        Egyptions,
        Cave_Stickman,
        Red_Indians,
        Cowboy,
        Animal,
        Grinch
    };


}
