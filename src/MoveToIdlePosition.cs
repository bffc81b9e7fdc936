/*
 * On a soldier the player bribes: shoutScript enables it after sending his NavMeshAgent to his idle
 * position. When he gets there (within his stopping distance) he stops walking (Animator Translate
 * 0) and it disables itself.
 */
using UnityEngine;

public class MoveToIdlePosition : MonoBehaviour
{
    void Update()
    {
        NavMeshAgent agent = GetComponent<NavMeshAgent>();
        if (agent.remainingDistance <= agent.stoppingDistance + 0.1f)
        {
            GetComponent<Animator>().SetFloat("Translate", 0);
            enabled = false;
        }
    }
}
