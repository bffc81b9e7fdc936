/*
 * The player's flamethrower. throwFire, called every frame the player fires it, shows the flame;
 * stopFire hides it. The flame object carries the particles and the trigger (an EnemyInfire) that
 * sets enemies on fire.
 */
using UnityEngine;

public class Firethrow : MonoBehaviour
{
    public GameObject flame;

    public void throwFire()
    {
        if (!flame.activeSelf)
        {
            flame.SetActive(true);
        }
    }

    public void stopFire()
    {
        flame.SetActive(false);
    }
}
