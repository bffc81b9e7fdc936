/*
 * The player's tray, referenced by Controller3DExample (tray); it has no behaviour of its own.
 */
using UnityEngine;

public class TrySelection : MonoBehaviour
{
}
