/*
 * Sends a zombie toward the object tagged PlayerTank every frame through its NavMeshAgent and
 * picks animations through ZombieAnimationHandler. It walks while more than 2 units of path remain
 * and attacks on arrival. isReached makes each switch fire once per crossing of that 2-unit mark,
 * not every frame. OnHit plays a hit clip for half a second and then returns to the state that was
 * current before it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Controls Zombie Motion
/// </summary>
public class Zombie:MonoBehaviour {

    public NavMeshAgent navAgent;
    public ZombieAnimationHandler animHandler;

    public bool isReached;
    ZombieAnimationHandler.AnimState animBeforeHit;
    // Use this for initialization
    void Start () {
        navAgent.destination= GameObject.FindGameObjectWithTag("PlayerTank").transform.position;
        animHandler.playAnimation(ZombieAnimationHandler.AnimState.Walk);

    }
    
    // Update is called once per frame
    void Update () {
        navAgent.destination= GameObject.FindGameObjectWithTag("PlayerTank").transform.position;
        if(!isReached && navAgent.remainingDistance <= 2.0f) {
            OnDestinationReached();
            isReached = true;
        }
        if(isReached && navAgent.remainingDistance > 2.0f) {
            isReached = false;
           animHandler.playAnimation(ZombieAnimationHandler.AnimState.Walk);
        }
    }

    void OnDestinationReached() {
        animHandler.playAnimation(ZombieAnimationHandler.AnimState.Attack);
    }
    public void OnHit() {
        StopCoroutine("HitAnimationWithRecover");
        StartCoroutine("HitAnimationWithRecover");
    }

    IEnumerator HitAnimationWithRecover() {
        // The state is saved before the Hit call overwrites currAnim, unless a hit is still playing
        // (its recovery is stopped and this one restores the state from before the first hit).
        // After 0.5 seconds that saved state is replayed, even if arrival logic changed the state
        // in the meantime.
        if (animHandler.currAnim != ZombieAnimationHandler.AnimState.Hit)
            animBeforeHit = animHandler.currAnim;
        animHandler.playAnimation(ZombieAnimationHandler.AnimState.Hit);
        yield return new WaitForSeconds(0.5f);
        animHandler.playAnimation(animBeforeHit);
    }
}
