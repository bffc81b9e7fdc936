/*
 * Moves an enemy with a NavMeshAgent whose motion comes from Animator root motion. Navigate turns
 * the agent's desired velocity into the Vertical and Horizontal animator floats, and
 * OnAnimatorMove feeds the resulting root motion back into the agent's velocity and the
 * transform's rotation. While patrolling, the enemy cycles in order through the AIPoint children
 * of MovePoint. When a PlayerTank-tagged collider enters the trigger, it chases Target with
 * doubled speed and turn scale and fires the Attack trigger every two seconds while close. When
 * that collider leaves, it returns to its current patrol point. Awake must cache the components
 * before Start uses them.
 */
using UnityEngine;

public class LadderIK : MonoBehaviour {

    private NavMeshAgent _NavAgent;
    private Animator _Animator;
    public Transform Target;
    public Transform MovePoint;
    private AIPoint[] MovePoints;
    public float RetargetThreshold;
    private bool ReTarget = false;
    private bool FollowingPlayer = false;
    private int Index = 0;
    private float AttackTimer = 2f;
    private float angularSpeed = 0.4f;
    public static class AnimatorParams {
        public const string VERTICAL="Vertical";
        public const string HORIZONTAL="Horizontal";
        public const string ATTACK="Attack";
        public const string HIT="Hit";
    } 

    // Use this for initialization
    void Awake () {
        _NavAgent = GetComponent<NavMeshAgent>();
        _Animator = GetComponent<Animator>();
  
    }
    void Start () {
        _NavAgent.updateRotation=false;
        // Points come in hierarchy order, and MovePoint must hold at least one of them or the [0]
        // index throws.
        MovePoints = MovePoint.GetComponentsInChildren<AIPoint>();
        _NavAgent.SetDestination(MovePoints[0].transform.position);
    }
    void TargetFollow() {
        _NavAgent.SetDestination(Target.position);
    }

    // Update is called once per frame
    void Update () {
        Navigate();

        if(!FollowingPlayer) {
             ReTargetting();
        } else {
            ReTargettingPlayer();
        }
    }

    void ReTargetting() {

        // On arrival, Index moves to the next point and wraps. With 3 points, index 2 becomes 3 %
        // 3 = 0.
        if(_NavAgent.remainingDistance <= _NavAgent.stoppingDistance) {
            ReTarget=true;
            Index++;
            Index %= MovePoints.Length;
        }
        if(ReTarget) {
            _NavAgent.SetDestination(MovePoints[Index].transform.position);
            ReTarget=false;
        }

    }


    void ReTargettingPlayer() {
        
        if(_NavAgent.remainingDistance <= _NavAgent.stoppingDistance) {
        ReTarget=true;
        // The countdown runs only while the enemy is within stopping distance. The first attack
        // therefore comes after about 2 seconds there, and later attacks repeat every 2 seconds.
        if(AttackTimer <=0) {
            _Animator.SetTrigger(AnimatorParams.ATTACK);
            AttackTimer=2f;
        }
        RetargetThreshold=5f;
        AttackTimer -= Time.deltaTime;
    }
    // After arriving, the threshold becomes 5, so the agent re-paths only once Target is more than
    // 5 units away. For example, 4 units means it stays put and 6 units means it re-paths. The
    // threshold then drops to 0 until the next arrival.
    if(ReTarget && Vector3.Distance(_NavAgent.transform.position, Target.position) > RetargetThreshold) {
        RetargetThreshold=0f;
        _NavAgent.SetDestination(Target.position);
        
        ReTarget=false;
    }
    }


    void Navigate() {
        // Speed is the length of the desired velocity projected onto the facing direction, so only
        // the forward-aligned part drives Vertical.
        float speed = Vector3.Project(_NavAgent.desiredVelocity,transform.forward).magnitude;
         // The result is a signed angle in radians, scaled by angularSpeed. A target 90 degrees to
         // the right gives 1.571 × 0.4 ≈ 0.63.
         float angle = FindAngle(transform.forward,_NavAgent.desiredVelocity,transform.up );
        angle = angle * angularSpeed;
        Debug.Log(angle);
        _Animator.SetFloat(AnimatorParams.HORIZONTAL,angle);
        _Animator.SetFloat(AnimatorParams.VERTICAL,speed);
    }

    void OnAnimatorMove() {

         // The deltaTime check avoids dividing by zero on a paused frame.
         if(_Animator.enabled && _NavAgent && Time.deltaTime > 0) {
        _NavAgent.velocity = _Animator.deltaPosition/Time.deltaTime;
        transform.rotation= _Animator.rootRotation;
        }

    }

    float FindAngle(Vector3 fromVector, Vector3 toVector, Vector3 upVector)  
    {  
        float angle;  
        // A zero desired velocity has no direction, so 0 is returned instead of an angle.
        if(toVector==Vector3.zero)
        return 0f;
        angle= Vector3.Angle(fromVector,toVector);
        Vector3 normal= Vector3.Cross(fromVector, toVector);
        // The sign comes from the cross product measured against the up axis, which separates
        // right turns from left turns.
        angle *= Mathf.Sign(Vector3.Dot(normal, upVector));
        angle *= Mathf.Deg2Rad;
        return angle;
    } 
    void OnTriggerEnter(Collider other) {
        if(other.CompareTag("PlayerTank")) {
            FollowingPlayer=true;
            _NavAgent.SetDestination(Target.position);
            // Entering doubles speed and turn scale, and exiting halves them. The values return to
            // their start only while every enter is paired with an exit.
            _NavAgent.speed*=2f;
            angularSpeed*=2f;
        }
    }
     void OnTriggerExit(Collider other) {
        if(other.CompareTag("PlayerTank")) {
            FollowingPlayer=false;
            _NavAgent.speed/=2f;
            angularSpeed/=2f;
            _NavAgent.SetDestination(MovePoints[Index].transform.position);
        }
    }
}
