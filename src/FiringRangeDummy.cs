/*
 * A practice dummy on the firing range: each bullet that strikes it raises OnDummyHit.
 */
using System;
using UnityEngine;

public class FiringRangeDummy : MonoBehaviour
{
    public static event Action OnDummyHit;

    void OnCollisionEnter(Collision target)
    {
        if (target.gameObject.GetComponent<BulletController>() != null && OnDummyHit != null)
        {
            OnDummyHit();
        }
    }
}
