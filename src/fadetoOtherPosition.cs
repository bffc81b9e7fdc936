/*
 * Teleports the player, and any object tagged as family, to other_point behind a fade to black.
 * When the player enters the trigger, it sets the shared Constants.is_in_collider flag and starts
 * a two-second fade to opaque black on the scene's CameraFade. One second later, start_fading
 * turns off other_point's collider, clears the overlay and moves the objects. Leaving the trigger
 * clears the shared flag again.
 */
using UnityEngine;
using System.Collections;

public class fadeToOtherPosition : MonoBehaviour {

    public GameObject other_point;
    private GameObject CameraPivot;

    private CameraFade CamerafadeScript;
    private bool Onlyonce = true;

    // Use this for initialization
    void Start () {
      CameraPivot = GameObject.FindGameObjectWithTag ("CameraPivot");
    }

    // Update is called once per frame
    void Update () {

    }

    // Collision with Player For Fading
    void OnTriggerEnter(Collider other){
      if (other.CompareTag (Constants.TANK3D_TAG_PLAYER)) {
        Constants.is_in_collider = true;
        CamerafadeScript = FindObjectOfType<CameraFade>();
        CamerafadeScript.StartFade(new Color(0f, 0f, 0f, 1f), 2f);

        // Invoke calls by method name, so renaming start_fading stops the teleport without a
        // compile error.
        Invoke ("start_fading", 1f);
      }
    }

    /// <summary>
    /// When Player exits from the Fading Collider
    /// </summary>
    void OnTriggerExit(Collider other) {
      if (other.CompareTag (Constants.TANK3D_TAG_PLAYER)) {
        if (Constants.is_in_collider == true) {
          Constants.is_in_collider = false;
        }
      }
    }

    /// <summary>
    /// method to call Other Methods after 1 sec of delay
    /// </summary>
    void start_fading(){
      
      /**
         *  First time fading completed. Disable Collider for another time fading.
         ***/ 
      StartCoroutine(collider_disable());


      GameObject player = GameObject.FindGameObjectWithTag (Constants.TANK3D_TAG_PLAYER);
      // Setting both the target and the current overlay colour to clear ends the two-second fade
      // halfway, at the moment of the teleport.
      CamerafadeScript.m_TargetScreenOverlayColor = new Color (0f, 0f, 0f, 0f);
      CamerafadeScript.SetScreenOverlayColor (new Color (0f, 0f, 0f, 0f));
      // FindGameObjectWithTag gives null when no object carries the tag, so the move is skipped in
      // that case.
      if (player) {
        player.SetActive (false);
        player.transform.position = other_point.transform.position;
        player.transform.rotation = other_point.transform.rotation;
        player.SetActive (true);
      }

      // If family Is Enabled

      var family = GameObject.FindGameObjectWithTag (Constants.TANK3D_TAG_FAMILY);
      if (family) {
        family.SetActive (false);
        family.transform.position = other_point.transform.position;
        // Only the family's position is copied; its rotation stays as it was.
        family.SetActive (true);

      }
    }

    /// <summary>
    /// Disable the Collider of the other point
    /// </summary>
    IEnumerator collider_disable(){
      // other_point's collider is switched off at once, before the player is placed on it.
      other_point.GetComponent<Collider>().enabled = false;


      yield return new WaitForSeconds(10f);
    }
}
