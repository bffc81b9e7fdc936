/*
 * A tile that gives way: drop_time seconds after the player first steps on it, it falls (its
 * Rigidbody, added if missing, stops being kinematic and takes gravity), and destroy_time seconds
 * after that it is destroyed.
 */
using UnityEngine;

public class drop_tiles : MonoBehaviour
{
    public float drop_time = 1;
    public float destroy_time = 2;

    private bool dropping;

    void OnCollisionEnter(Collision other)
    {
        if (!dropping && other.gameObject.CompareTag(Constants.TANK3D_TAG_PLAYER))
        {
            dropping = true;
            Invoke("drop", drop_time);
        }
    }

    void drop()
    {
        Rigidbody body = GetComponent<Rigidbody>();
        if (!body)
        {
            body = gameObject.AddComponent<Rigidbody>();
        }
        body.isKinematic = false;
        body.useGravity = true;
        Destroy(gameObject, destroy_time);
    }
}
