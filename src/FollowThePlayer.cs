/*
 * follow_player activates the Follow target, tweens the target's parent to position 0 and
 * schedules Moveplayer for after the tween's time. Moveplayer hides the parachute object, enables
 * Follow and calls mock_move on that same parent. The child Follow and the parent's tween and
 * mock-move components must exist, or these calls throw.
 */
using UnityEngine;

public class FollowThePlayer : MonoBehaviour {
    public GameObject player_parachute;
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

    #region Follow The Player
    public void follow_player()
    {
        gameObject.GetComponentInChildren<Follow>().target.gameObject.SetActive(true);
        gameObject.GetComponentInChildren<Follow>().target.parent.gameObject.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(0);
        Invoke("Moveplayer", gameObject.GetComponentInChildren<Follow>().target.parent.gameObject.GetComponent<AnimateTweenUsingPositionArray>().time);

    }

    void Moveplayer()
    {
        player_parachute.SetActive(false);
        gameObject.GetComponentInChildren<Follow>().enabled = true;
        gameObject.GetComponentInChildren<Follow>().target.parent.gameObject.GetComponent<MockupMovePlayer>().mock_move();
    }


    #endregion
}
