/*
 * Walks an enemy to target after startFollow is set, then freezes it in place. While following, it
 * enables the NavMeshAgent and sets a walk animation value every frame. When the enemy is within 1
 * unit, it adds one to Constants.superMoveEnemyCount. On the next frame it zeroes the patrol speed
 * and disables this component.
 */
using UnityEngine;

public class superMoveFollow : MonoBehaviour
{
    public Transform target;
    public Transform previousPos;

    private NavMeshAgent agent;
    private Animator anim;
    private int waitInc;

    public bool startFollow;
    public bool goBack;

    public AudioClip holdSound;
    bool onceplayed = false;
    bool followComplete = false;

    public bool alive = true;

    // Use this for initialization
    void Start()
    {
        agent = gameObject.GetComponent<NavMeshAgent>();
        anim = gameObject.GetComponent<Animator>();
    }
    void soundDelay()
    {
        Constants.enemySound = false;
    }

    // Update is called once per frame
    void Update()
    {

        // Both branches also require alive, so an enemy that is not alive does nothing here.
        if (startFollow == true && alive == true)
        {
            waitInc++;

            if (agent.enabled ==false)
            {
                agent.enabled = true;
            }
            anim.SetFloat("Translate", 0.045f);
            agent.destination = target.position;

            // Requiring more than five frames keeps a remainingDistance read before the path is
            // ready from ending the follow at once.
            if(agent.remainingDistance <= 1.0f && waitInc>5)
            {
                // supermoveintroduction polls this shared count to learn when every enemy has
                // arrived.
                Constants.superMoveEnemyCount++;
                anim.SetFloat("Translate", 0f);
                startFollow = false;
                followComplete = true;
            }
        } else if (followComplete == true && alive == true)
        {
            gameObject.GetComponent<EnemyPetrol>().movementSpeed = 0;
            anim.SetFloat("Translate", 0f);
            // Disabling this component stops Update, so the freeze runs only once.
            this.enabled = false;
        }
    }
    public void Delay()
    {

    }
    public void GoToPreviousPosition()
    {
    }

}
