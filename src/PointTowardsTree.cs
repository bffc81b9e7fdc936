/*
 * Aims this arrow at the assigned tree along a navmesh path and tints it by how far the agent
 * still has to go. Shortly after start, levels above 30 hide the arrow, while other levels start
 * guiding and hide the escape checkpoint object. Each frame the arrow faces the path's next
 * corner, flattened to yaw only. ChangeColor then compares the remaining distance with a starting
 * distance, which is captured whenever Constants.ColorChangedVariable is set.
 */
using UnityEngine;

public class PointTowardsTree : MonoBehaviour
{

    public GameObject targetObj;
    public Transform CurrentHint;
    // NavMeshAgent movement taregt
    public NavMeshAgent agent; //We want to move
    public bool HintsCompleted;
    public MeshRenderer arrowSprite;
    bool startGuiding;

    public float startingDistance;
    public float remainingDistance;
    public Color ArrowColor;

	public Transform tree;

    // Use this for initialization
    void Start()
    {
        // The 0.1 s delay means the level check and the tag search happen just after start rather
        // than inside Start.
        Invoke("DisableArrow", .1f);
    }


    void DisableArrow()
    {
        if (Constants.Selected_Level > 30)
        {
            if (gameObject)
            {
                gameObject.SetActive(false);
            }
        }
        else
        {
            startGuiding = true;
            targetObj = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_ESCAPE_CHECKPOINT);
            if (targetObj)
            {
                targetObj.SetActive(false);
            }
        }
    }


    // Update is called once per frame
    void Update()
    {
        if (startGuiding)
        {
            CurrentHint = tree.transform;
            NavMeshPath path = new NavMeshPath();
            if (agent.enabled)
            {
                agent.CalculatePath(CurrentHint.transform.position, path);
                // corners[0] is the path's start, so the next waypoint is corners[1]. With fewer
                // corners the arrow keeps its current yaw.
                if (path != null && path.corners.Length > 1)
                {
                    transform.LookAt(path.corners[1]);
                }
                transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);

                if (Constants.ColorChangedVariable)
                {
                    // The flag is cleared after the capture, so the starting distance changes only
                    // when something sets it again.
                    startingDistance = Vector3.Distance(agent.transform.position, CurrentHint.position);
                    Constants.ColorChangedVariable = false;
                }
                remainingDistance = Vector3.Distance(agent.transform.position, CurrentHint.position);
                ChangeColor(remainingDistance, startingDistance);
            }
        }
    }

    public void ChangeColor(float RemDistance, float TotalDistance)
    {
        // Example: a ratio of 0.2 gives red 0.51, and 0.5 gives red 1.275. A ratio of 1.8 gives
        // green 0.51, and any ratio of 2 or more is capped and gives green 0. At exactly 1,
        // neither channel changes.
        float ratio = RemDistance / TotalDistance;

        if (ratio < 1)
        {
            ArrowColor.r = (float)(ratio * 2.55);
            arrowSprite.material.color = ArrowColor;
        }

        if (ratio > 1)
        {
            if (ratio > 2)
            {
                ratio = 2f;
            }
            ArrowColor.g = (float)((2f - ratio) * 2.55);
            arrowSprite.material.color = ArrowColor;
        }
    }
}
