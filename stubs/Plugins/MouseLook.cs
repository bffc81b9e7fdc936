// Stand-in for the standard assets' MouseLook script. The scripts only keep a reference to it and call none of
// its members, so it holds nothing.
using UnityEngine;

public class MouseLook : MonoBehaviour
{
}
