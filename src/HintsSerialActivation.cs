/*
 * Shows the level's hints one at a time, in order (on the object tagged "HintSerializer"). Only
 * Hints[currentHintnumber] is shown, and only while it is active (IsAcTive) and at least its
 * enemiesNeedtokilled enemies have been killed; the others are hidden. Whoever completes the
 * current hint moves currentHintnumber on.
 */
using UnityEngine;

public class HintsSerialActivation : MonoBehaviour
{
    public HintDesc[] Hints;
    public int currentHintnumber;

    void Update()
    {
        for (int i = 0; i < Hints.Length; i++)
        {
            bool show = i == currentHintnumber && Hints[i].IsAcTive
                && Constants.enemieskilledinSession >= Hints[i].enemiesNeedtokilled;
            if (Hints[i].gameObject.activeSelf != show)
            {
                Hints[i].gameObject.SetActive(show);
            }
        }
    }
}
