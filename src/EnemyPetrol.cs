/*
 * Walks a NavMeshAgent enemy around waypoints until its AIController raises an alert or
 * superMoveStop is set. Start enables the agent after two seconds and starts UpdatePetrol. That
 * loop runs once a second, sets the Translate animator value and, when the enemy arrives, runs
 * turn. turn waits turningStay seconds, picks the next waypoint and turns the patrol animation on.
 * Civilians pick random waypoints; others cycle through them in order.
 */
using UnityEngine;
using System.Collections;

public class EnemyPetrol : MonoBehaviour
{
    /// <summary>
    /// Checked on each loop pass; once set, UpdatePetrol ends and is not restarted here.
    /// </summary>
    public bool superMoveStop;
    /// <summary>
    /// Seconds the enemy waits at a waypoint before moving on.
    /// </summary>
    public float turningStay;

    /// <summary>
    /// Written to the animator's Translate parameter while the enemy walks; 0 is written when it
    /// has arrived.
    /// </summary>
    public float movementSpeed = 0.02f;
    public Transform[] points;
    /// <summary>
    /// False while turn runs, so the same arrival does not start a second turn.
    /// </summary>
    private bool flag = true;
    private int destPoint = 0;
    private NavMeshAgent agent;
    AIController AiController;
    public bool is_civilian;

    private bool EscortingEnemies = false;
    public bool CollideToPlayer;

    /// <summary>
    /// Static, so one value is shared by every EnemyPetrol instead of one per enemy.
    /// </summary>
    private static bool is_reached_at_destination = false;

    // Use this for initialization
    void Start()
    {
        AiController = this.GetComponent<AIController>();
        Invoke("startPetrolling", 2.0f);
        // A single waypoint marks an escorting enemy; turn then waits one extra frame before its
        // pause.
        EscortingEnemies = (points.Length == 1);

        // UpdatePetrol starts before the agent is fetched; its agent checks fail for the first two
        // seconds and it only polls.
        StartCoroutine(UpdatePetrol());
    }

    void startPetrolling()
    {
        // The agent is fetched and enabled only now, two seconds after Start.
        agent = GetComponent<NavMeshAgent>();
        agent.enabled = true;
        GotoNextPoint();
    }

    void GotoNextPoint()
    {
        // Returns if no points have been set up
        if (points.Length == 0)
            return;

        // Set the agent to go to the currently selected destination.
        agent.destination = points[destPoint].position;

        // Choose the next point in the array as the destination,
        // cycling to the start if necessary.
        if (is_civilian)
        {
            // Keeps drawing random indices until one differs from the point just sent to the
            // agent; with fewer than two points, destPoint stays as it is. Example: with 4 points
            // and destPoint 2, a draw of 2 repeats the loop and a draw of 0 ends it.
            int current = destPoint;
            while (true)
            {
                if (current != destPoint || points.Length < 2)
                {
                    break;
                }
                else
                {
                    destPoint = UnityEngine.Random.Range(0, points.Length);
                }
            }
        }
        else
        {
            // Example with 3 points: destPoint goes 0, 1, 2, 0.
            destPoint = (destPoint + 1) % points.Length;
        }
    }

    private IEnumerator UpdatePetrol()
    {
        // Once the enemy is alerted or superMoveStop is set, the loop exits and patrolling does
        // not resume.
        while (!AiController.isAlert && !superMoveStop)
        {
            if (points.Length > 0)
            {
                if (flag && !AiController.isAlert && agent)
                {
                    // A remaining distance under 1 unit counts as arrival; turn clears flag before
                    // its first yield, so the next poll cannot start a second turn.
                    if (agent != null && agent.enabled && agent.remainingDistance < 1.0f)
                    {
                        AiController.Anim.SetFloat("Translate", 0.0f);
                        StartCoroutine(turn());
                    }
                    else
                    {
                        AiController.Anim.SetFloat("Translate", movementSpeed);
                    }


                }
                if (AiController.isAlert)
                {
                    if (agent)
                    {
                        AiController.Anim.SetBool("patrol", false);
                    }
                }
            }

            // Polls once a second, so an arrival can be noticed up to a second late.
            yield return new WaitForSeconds(1);
        }

        yield return null;
    }


    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator turn()
    {
        if (EscortingEnemies)
        {
            flag = false;
            yield return false;
        }
        flag = false;

        yield return new WaitForSeconds(turningStay);
        // Sends the agent to the index chosen last time, then picks the one after it.
        GotoNextPoint();
        AiController.Anim.SetBool("patrol", true);
        yield return new WaitForSeconds(0.5f);
        // flag comes back half a second after the new destination is set, so the next poll can
        // start another turn.
        flag = true;

    }

    void OnTriggerEnter(Collider other)
    {

        // Only non-civilians set CollideToPlayer on entry and only civilians clear it on exit, so
        // nothing in this class clears it for non-civilians.
        if (other.gameObject.tag.Equals(Constants.TANK3D_TAG_PLAYER) && !is_civilian)
        {
            Collider[] enemycolliders = gameObject.GetComponents<Collider>();
            foreach (Collider col in enemycolliders)
            {
                if (col.isTrigger)
                {

                }
            }
            CollideToPlayer = true;
        }
    }

    IEnumerable RemainInSight()
    {
        while (true)
        {
            CollideToPlayer = true;
            yield return new WaitForEndOfFrame();
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag.Equals(Constants.TANK3D_TAG_PLAYER) && is_civilian)
        {
            CollideToPlayer = false;
        }
    }

    void special_Case()
    {
        if (!is_reached_at_destination && GameObject.FindGameObjectWithTag("HintSerializer").GetComponent<HintsSerialActivation>().Hints[GameObject.FindGameObjectWithTag("HintSerializer").GetComponent<HintsSerialActivation>().currentHintnumber].enemiesNeedtokilled == 100)
        {
            is_reached_at_destination = true;
            GameObject.FindGameObjectWithTag("HintSerializer").GetComponent<HintsSerialActivation>().Hints[GameObject.FindGameObjectWithTag("HintSerializer").GetComponent<HintsSerialActivation>().currentHintnumber].enemiesNeedtokilled = 0;
            return;
        }
    }
}
