// Stand-in for 2D Toolkit's sprite component: keeps the tint colour that scripts set; nothing is drawn.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
    public Color color = Color.white;
}
