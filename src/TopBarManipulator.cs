/*
 * Switches the menu's top bar between its start-screen form and the form that the other screens (levels, in-app
 * store) show.
 */
using UnityEngine;

public class TopBarManipulator : MonoBehaviour
{
    public GameObject menuScreenBar;
    public GameObject restScreenBar;

    public void SetRestScreenBar()
    {
        SetMenuScreenBar(false);
    }

    public void SetMenuScreenBar(bool isMenuScreen)
    {
        menuScreenBar.SetActive(isMenuScreen);
        restScreenBar.SetActive(!isMenuScreen);
    }
}
