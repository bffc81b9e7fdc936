/*
 * A spike of a spike-tile hurdle. It rises to the local height tween_value_up over up_time seconds,
 * sinks to tween_value_down over down_time seconds, and so on for as long as it lives. The player
 * touching its trigger takes damage_cost.
 */
using UnityEngine;

public class spike_tiles : MonoBehaviour
{
    public float tween_value_up;
    public float tween_value_down;
    public float up_time = 1;
    public float down_time = 1;
    public float damage_cost;

    void Start()
    {
        rise();
    }

    void rise()
    {
        LeanTween.moveLocalY(gameObject, tween_value_up, up_time).setOnComplete(sink);
    }

    void sink()
    {
        LeanTween.moveLocalY(gameObject, tween_value_down, down_time).setOnComplete(rise);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag(Constants.TANK3D_TAG_PLAYER))
        {
            other.GetComponent<HealthController>().getHitWithDamage(damage_cost, 0, false);
        }
    }
}
