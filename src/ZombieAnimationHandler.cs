/*
 * Maps AnimState values onto named clips of the legacy Animation component on the same object and
 * cross-fades to them. playAnimation stores the requested state in currAnim, which Zombie reads to
 * restore the animation after a hit. It starts a clip only if that clip is not already playing, so
 * calling it every frame does not restart the fade. Walking, running, idle, shamble and stand use
 * 0.3-second fades; attack, hit, death, fall and crawl use 0.1 seconds.
 */
using UnityEngine;

/// <summary>
/// Handles all Animations of  a Basic Zombie
/// </summary>
public class ZombieAnimationHandler:MonoBehaviour {

    /// <summary>
    /// Available Animations
    /// </summary>
    private enum AvailableAnimations {
        /// <summary>
        /// These names match the clip name strings passed to CrossFade below.
        /// </summary>
        idle =0,
        shamble =1,
        walk =2,
        fallToFace =3,
        beginToCrawl =4,
        crawl =5,
        standUp = 6,
        fallBack =7,
        hit1 = 8,
        hit2 = 9,
        attack1 =10,
        attack2 =11,
        run =12,
        refpose =13,
        zombieRun = 14
    };

    public enum AnimState {
        Walk,Running, Attack, Hit,Die,Idle,Shamble,FallToFace,Crawl, Stand
    };

    /// <summary>
    /// currAnim is updated even when the requested clip is already playing and no fade starts.
    /// </summary>
    public AnimState currAnim;
    private string prevState = "idle";

    public void playAnimation(AnimState anim) {
        currAnim=anim;
        switch(anim) {
            case AnimState.Idle:
                if(!GetComponent<Animation>().IsPlaying("idle")) {
                    GetComponent<Animation>().CrossFade("idle",0.3f);
                }
                break;

            case AnimState.Running:
                if(!GetComponent<Animation>().IsPlaying("run")) {
                    GetComponent<Animation>().CrossFade("run",0.3f);
                }
                break;

            case AnimState.Shamble:
                if(!GetComponent<Animation>().IsPlaying("shamble")) {
                    GetComponent<Animation>().CrossFade("shamble",0.3f);
                }
                break;
            case AnimState.Walk:
                if(!GetComponent<Animation>().IsPlaying("walk")) {
                    GetComponent<Animation>().CrossFade("walk",0.3f);
                }
                break;

            case AnimState.Attack:
                // Animation for Zombie Attack
                var animName= "attack" + (Random.Range(0,100) > 50 ? 1  : 2);
                if(!GetComponent<Animation>().IsPlaying(animName)) {
                    GetComponent<Animation>().CrossFade(animName,0.1f);
                }

                break;
            
            case AnimState.Hit:
                // Animation for Zombie being Hit
                if(!GetComponent<Animation>().IsPlaying("hit1")) {
                    GetComponent<Animation>().CrossFade("hit1",0.1f);
                } else if(!GetComponent<Animation>().IsPlaying("hit2")) {
                    GetComponent<Animation>().CrossFade("hit2",0.1f);

                }

                break;
            
            case AnimState.Die:
                if(!GetComponent<Animation>().IsPlaying("fallBack")) {
                    GetComponent<Animation>().CrossFade("fallBack",0.1f);
                }
                
                break;

            
            case AnimState.FallToFace:
                if(!GetComponent<Animation>().IsPlaying("fallToFace")) {
                    GetComponent<Animation>().CrossFade("fallToFace",0.1f);
                }
                
                break;

            case AnimState.Crawl:
                if(!GetComponent<Animation>().IsPlaying("crawl")) {
                    GetComponent<Animation>().CrossFade("crawl",0.1f);
                }
                
                break;

            
            case AnimState.Stand:
                if(!GetComponent<Animation>().IsPlaying("standUp")) {
                    GetComponent<Animation>().CrossFade("standUp",0.3f);
                }
                
                break;
        }
}

    /// <summary>
    /// Plays the clip named by prevState directly, with no fade, then logs the name of the
    /// component's default clip.
    /// </summary>
    void recoverHit() {
        GetComponent<Animation>().Play(prevState);
        Debug.Log("After Hit Animation is" + GetComponent<Animation>().clip.name);

    }

}
