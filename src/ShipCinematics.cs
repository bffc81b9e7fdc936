/*
 * Plays the opening shipwreck cutscene as a chain of timed Invoke calls. The main camera is off
 * and the time of day is set to 18.8. After 5 s the cinematic camera jumps to the island view, and
 * 3 s later fire starts, the camera glides back and the ship sinks. After 9 more seconds the
 * screen fades to black and the player and camera move onto the island. The fade then clears while
 * ShowDay winds the clock to 17, the player stands up, and 4 s later the main camera returns and
 * this object disables itself.
 */
using UnityEngine;

public class ShipCinematics : MonoBehaviour
{
    //required objects  
    public GameObject rain; 
    public GameObject HUD; public GameObject mainCamera;
    public GameObject cinematicCameraZoomOutTarget;
    public GameObject cameraShowIsland;
    public GameObject cinematicCamera;
    public GameObject playerOnIslandPOS;
    public GameObject cameraOnIslandPOS;
    public GameObject playerNewParent;
    public GameObject player;
    public GameObject ship;
    public Animator playerAnimator;
    public Animator shipAnimator;
    public CameraFade fade;
    public DayNightCycle dayNightCycle;
    public GameObject lightning;
    public GameObject fire;
    /// <summary>
    /// This is the working clock value that ShowDay lowers, starting from the same 18.8 that
    /// StartCinematics sets.
    /// </summary>
    float dayNightTime = 18.8f;

    // Use this for initialization
    void Start()
    {
        StartCinematics();
    }

    // Update is called once per frame
    void Update()
    {

    }

    //start waiting for the cinematic to begin
    public void StartCinematics()
    {
        // The main camera stays off for the whole sequence, and only CinematicEnd switches it back
        // on.
        mainCamera.SetActive(false);
        dayNightCycle.setTime(18.8f);
        Invoke("ShowIsland", 5);
    }

    //turn on the camera, and waiting for the island to show
    public void ShowIsland()
    {
        //zoom in on island
        cinematicCamera.transform.position = cameraShowIsland.transform.position;
        cinematicCamera.transform.rotation = cameraShowIsland.transform.rotation;

        Invoke("CameraZoomOut", 3);
    }

    //turn on Lightning and wait for ship to sink
    public void ShowLightning()
    {
        // Each call flashes the lightning object for 0.5 s.
        lightning.SetActive(true);
        Invoke("DisableLightning", .5f);
    }

    public void DisableLightning()
    {
        lightning.SetActive(false);
    }

    public void ShowFire()
    {
        fire.SetActive(true);
    }

    //camera zoom out on ship, then wait for a few seconds to the darkness grows
    public void CameraZoomOut()
    {
        ShowFire();
        // The 4-second glide finishes well within the 9-second wait before the fade.
        iTween.MoveTo(cinematicCamera.gameObject, iTween.Hash("position", cinematicCameraZoomOutTarget.transform.position, "time", 4));
        shipAnimator.SetTrigger("shipdrown");
        Invoke("Delayfade", 9);
    }

    //Start hiding the camera then move the player to the island
    public void Delayfade()
    {
        // The overlay alpha is forced to 1 before StartFade. The 3-second delay to
        // MovePlayerToIsland matches the fade time passed here.
        fade.m_TargetScreenOverlayColor.a = 1;
        fade.StartFade(Color.black, 3);
        Invoke("MovePlayerToIsland",3);
    }

    //move the player to the new Parent wear the player walks into the island and them move the camera to its new location if any
    public void MovePlayerToIsland()
    {
        player.transform.parent = playerNewParent.transform;
        cinematicCamera.transform.parent = playerNewParent.transform;
        // Positions and rotations are set in world space, so the player and camera land on the
        // marker objects whatever the new parent is.
        player.transform.position = playerOnIslandPOS.transform.position;
        player.transform.rotation = playerOnIslandPOS.transform.rotation;
        cinematicCamera.transform.position = cameraOnIslandPOS.transform.position;
        cinematicCamera.transform.rotation = cameraOnIslandPOS.transform.rotation;
        playerAnimator.SetTrigger("laying");
        Invoke("FadeOut", 1);
    }

    //smoothly show the daylight and off other effects
    public System.Collections.IEnumerator ShowDay()
    {
        //turn off rain
        rain.SetActive(false);
        //turn off ship
        ship.SetActive(false);
        yield return new WaitForSeconds(1);
        //show the day
        while (dayNightTime > 17)
        {
            yield return new WaitForSeconds(.1f);
            dayNightTime -= .04f;
            dayNightCycle.setTime(dayNightTime);
        }
        yield return new WaitForEndOfFrame();
        // PlayerStandUp runs 2 s after the clock reaches 17.
        Invoke("PlayerStandUp", 2);
    }

    //stop the fade camera gui effect
    public void FadeOut()
    {
        // The overlay clears before ShowDay starts, so the lying player is visible while the clock
        // winds back.
        fade.SetScreenOverlayColor(Color.clear);
        StartCoroutine(ShowDay());
    }

    //move the player to stand up position
    public void PlayerStandUp()
    {

        playerAnimator.SetTrigger("standUp");
        // The standUp animation gets 4 seconds before CinematicEnd hands control back.
        Invoke("CinematicEnd", 4);
       
    }

    //cinematic ends
    public void CinematicEnd()
    {
        mainCamera.SetActive(true);
        gameObject.SetActive(false);
        // Constants.Cinematics is cleared last, after the main camera is active again.
        Constants.Cinematics = false;        
    }
}
