/*
 * Controls a cutscene villain. Start hides the particles, plays the animation chosen in the
 * inspector and stores the villain's own position as its destination. MoveToFinalPosition sets a
 * new destination and turns on isCheck. Update then keeps reissuing that destination until the
 * NavMeshAgent is within 0.01, then plays sneak idle, faces the princess and sets
 * IsSneakIdelState. enableFireEffect shows or hides the particles.
 */
using UnityEngine;

public class EvilCinematicsActions : MonoBehaviour {
	public enum Animtypes
	{
		IDLE,
        SNEAK_IDLE,
		WALK,
		ACTION
	};
	private NavMeshAgent agent;
	public Animtypes currentType;
	public Animator Anim;
	// Use this for initialization
    public GameObject finalPos;
    private PrincessCinematics princess;
    private Vector3 destPos;
    public bool IsSneakIdelState;
    public GameObject particles;
    public GameObject evilMesh;
    public GameObject evilHeadMesh;
    public GameObject helBoard;
    bool isCheck;
	void Start () {

        particles.SetActive(false);
		agent = gameObject.GetComponent<NavMeshAgent>();
		PlayAnimation(currentType);
	    // Storing the current position keeps destPos valid before MoveToFinalPosition runs.
	    destPos = agent.gameObject.transform.position;
        princess = FindObjectOfType<PrincessCinematics>();
    }

	// Update is called once per frame
	void Update () {

        if (isCheck)
        {
            if (!agent.pathPending && agent.remainingDistance < 0.01f)
            {
                PlayAnimation(Animtypes.SNEAK_IDLE);
                transform.LookAt(princess.gameObject.transform);
                isCheck = false;
                IsSneakIdelState = true;
            }
            else
            {
                agent.destination = destPos;
            }
        }
    }


    public void MoveToFinalPosition()
    {
        destPos = finalPos.transform.position;
        isCheck = true;
        agent.destination = destPos;
    }

	public void PlayAnimation(Animtypes type)
	{
		// The switch is needed because the animator numbers differ from the enum order: WALK (enum
		// value 2) sends 1 and SNEAK_IDLE (enum value 1) sends 2; any other value sends 0.
		int val = 0;
		switch (type) 
		{
		case Animtypes.IDLE:
			val = 0;
			break;
		case Animtypes.WALK:
			val = 1;
			break;
        case Animtypes.SNEAK_IDLE:
            val = 2;
            break;
        case Animtypes.ACTION:
			val = 3;
			break;

		}
	
		Anim.SetInteger("state", val);
	}

    public void enableFireEffect(bool enable)
    {
        particles.SetActive(enable);
    }

}
