/*
 * The older Methods, from when the HUD wrote to 3D text: every helper of Methods, plus UpdateText
 * for a TextMesh.
 */
using UnityEngine;

public class Methods_old : Methods
{
    public static void UpdateText(TextMesh txt, string txtStr)
    {
        txt.text = txtStr;
    }
}
