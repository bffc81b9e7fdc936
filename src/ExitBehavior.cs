/*
 * An exit that enemies must not reach: the first enemy to enter its trigger ends the game through
 * OnGameOver.
 */
using System;
using UnityEngine;

public class ExitBehavior : MonoBehaviour
{
    public static event Action OnGameOver;

    private bool gameOverSent;

    void OnTriggerEnter(Collider other)
    {
        if (!gameOverSent && other.CompareTag(Constants.TANK3D_TAG_ENEMY))
        {
            gameOverSent = true;
            if (OnGameOver != null)
            {
                OnGameOver();
            }
        }
    }
}
