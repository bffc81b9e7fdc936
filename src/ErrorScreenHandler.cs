/*
 * The error screen referenced by LevelWinFail_old (errorScreen); it has no behaviour of its own.
 */
using UnityEngine;

public class ErrorScreenHandler : MonoBehaviour
{
}
