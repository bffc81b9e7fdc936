/*
 * Holds an entry and an exit Transform, set on the component.
 */
using UnityEngine;

public class Switch_positions : MonoBehaviour {
    public Transform enter_position;
    public Transform exit_point;
}
