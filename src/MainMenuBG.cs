/*
 * Registers this object's tween as the main menu manager's background, unless one is already set.
 */
using UnityEngine;

public class MainMenuBG : MonoBehaviour {

    public MainMenuBG()
    {

    }
    void Start()
    { 
        if (MainMenuManager.Instance.BG == null)
        {
            MainMenuManager.Instance.BG = GetComponent<AnimateTweenUsingPositionArray>();
        }
    }

    void Update ()
	{
        
    }
}
