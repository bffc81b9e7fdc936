/*
 * The LoadingScene's script. A scene names the scene it wants in Target and loads LoadingScene; this shows the
 * loading screen for a moment and then loads Target.
 */
using System.Collections;
using UnityEngine;

public class SwitchScreenScript : MonoBehaviour
{
    public static string Target;

    IEnumerator Start()
    {
        yield return new WaitForSeconds(1f);
        Application.LoadLevel(Target);
    }
}
