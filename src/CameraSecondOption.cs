/*
 * On the player's camera rig: setCamAngle turns the rig about the vertical axis to the level's
 * camera angle, Constants.SelectedCamAngle, in degrees.
 */
using UnityEngine;

public class CameraSecondOption : MonoBehaviour
{
    public void setCamAngle()
    {
        Vector3 angles = transform.localEulerAngles;
        transform.localEulerAngles = new Vector3(angles.x, Constants.SelectedCamAngle, angles.z);
    }
}
