/*
 * A fire-breathing dragon head. It breathes its flame for flame_out_time seconds, rests for
 * flame_in_time seconds, and so on. A player within fire_range straight ahead of it while it
 * breathes takes damage_cost, once a breath.
 */
using UnityEngine;
using System.Collections;

public class dragon_head : MonoBehaviour
{
    public GameObject flame;
    public float damage_cost;
    public float flame_in_time = 2;
    public float flame_out_time = 2;
    public float fire_range = 5;

    IEnumerator Start()
    {
        while (true)
        {
            flame.SetActive(true);
            bool hit = false;
            for (float t = 0; t < flame_out_time; t += Time.deltaTime)
            {
                RaycastHit target;
                if (!hit && Physics.Raycast(transform.position, transform.forward, out target, fire_range)
                    && target.collider.CompareTag(Constants.TANK3D_TAG_PLAYER))
                {
                    hit = true;
                    target.collider.GetComponent<HealthController>().getHitWithDamage(damage_cost, 0, false);
                }
                yield return null;
            }
            flame.SetActive(false);
            yield return new WaitForSeconds(flame_in_time);
        }
    }
}
