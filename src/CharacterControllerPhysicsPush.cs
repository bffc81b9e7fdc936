/*
 * Pushes non-kinematic rigidbodies that a CharacterController runs into, horizontally, at
 * pushPower times its move direction.
 */
using UnityEngine;

public class CharacterControllerPhysicsPush : MonoBehaviour
{
    public float pushPower = 2.0f;

    void OnControllerColliderHit(ControllerColliderHit hit)
    {
        Rigidbody body = hit.collider.attachedRigidbody;

        if (body == null || body.isKinematic)
        {
            return;
        }
        // Hits while moving mostly downward, such as landing on a box, push nothing.
        if (hit.moveDirection.y < -0.3f)
        {
            return;
        }

        Vector3 pushDir = new Vector3(hit.moveDirection.x, 0, hit.moveDirection.z);
        body.velocity = pushDir * pushPower;
    }
}
