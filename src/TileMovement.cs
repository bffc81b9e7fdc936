/*
 * A floating tile. While is_floating is set it goes back and forth over value units from where it
 * started, at floating_speed units a second: along its local x axis when Xaxis is set, along z
 * otherwise, or up and down when is_misc is set.
 */
using UnityEngine;

public class TileMovement : MonoBehaviour
{
    public bool Xaxis;
    public float value;
    public bool is_floating;
    public bool is_misc;
    public float floating_speed = 1;

    private Vector3 startPosition;

    void Start()
    {
        startPosition = transform.localPosition;
    }

    void Update()
    {
        if (is_floating)
        {
            Vector3 direction = is_misc ? Vector3.up : (Xaxis ? Vector3.right : Vector3.forward);
            transform.localPosition = startPosition + direction * Mathf.PingPong(Time.time * floating_speed, value);
        }
    }
}
