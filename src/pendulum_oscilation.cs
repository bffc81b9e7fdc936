/*
 * A swinging spike ball: swings angle degrees either side of its starting rotation, about its
 * local x axis when is_around_x_axis is set and about its local z axis otherwise, speed radians of
 * phase per second. The player touching its trigger takes damage_cost.
 */
using UnityEngine;

public class pendulum_oscilation : MonoBehaviour
{
    public float angle = 45;
    public float speed = 1;
    public float damage_cost;
    public bool is_around_x_axis;

    private Quaternion startRotation;

    void Start()
    {
        startRotation = transform.localRotation;
    }

    void Update()
    {
        float swing = angle * Mathf.Sin(Time.time * speed);
        transform.localRotation = startRotation * Quaternion.Euler(is_around_x_axis ? new Vector3(swing, 0, 0) : new Vector3(0, 0, swing));
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag(Constants.TANK3D_TAG_PLAYER))
        {
            other.GetComponent<HealthController>().getHitWithDamage(damage_cost, 0, false);
        }
    }
}
