/*
 * The player's state beside its control script (a Controller3DExample). It raises OnGameOver on the
 * first frame the player is dead, once for each death (a revived player can die again). isPlayerDead
 * reads the control script; hideGuns hides the player's gun and flamethrower; directStart puts the
 * player at a start position and gives control back.
 */
using System;
using UnityEngine;

public class PlayerScript : MonoBehaviour
{
    public static event Action OnGameOver;

    public Controller3DExample controlScript;

    private bool wasDead;

    void Update()
    {
        bool dead = isPlayerDead();
        if (dead && !wasDead && OnGameOver != null)
        {
            OnGameOver();
        }
        wasDead = dead;
    }

    public bool isPlayerDead()
    {
        return controlScript.isDead;
    }

    public void hideGuns()
    {
        controlScript.gun.SetActive(false);
        controlScript.fireGun.SetActive(false);
    }

    public void directStart(Vector3 startPosition)
    {
        transform.position = startPosition;
        controlScript.enabled = true;
    }
}
