/*
 * Marks the princess in a cutscene; EvilCinematicsActions finds her to face her. It has no
 * behaviour of its own.
 */
using UnityEngine;

public class PrincessCinematics : MonoBehaviour
{
}
