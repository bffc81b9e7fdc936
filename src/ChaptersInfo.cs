/*
 * Sits on a chapter button of the level screen: the chapter opens once the player's escape level is past
 * levelsToUnlock.
 */
using UnityEngine;

public class ChaptersInfo : MonoBehaviour
{
    public int levelsToUnlock;
}
