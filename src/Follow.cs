/*
 * Snaps this object to target at Start, then eases it toward target every frame with Lerp. When
 * stateBased is set, it moves only while State is ENABLED. It also switches between the camera
 * objects in CameraCollection and toggles a Heavy Snowfall child on one of them.
 */
using UnityEngine;

public class Follow : MonoBehaviour {

    // Use this for initialization
    public GameObject[] CameraCollection;

    public Transform target;
    /// <summary>
    /// Fraction of the remaining gap covered each frame, so the speed depends on frame rate: with
    /// 0.1 and a gap of 10, one frame moves 1 unit and leaves 9.
    /// </summary>
    public float lerpFactor = 0.1f;

    int old_val, new_val;
    bool is_playing;
    public bool stateBased = false;
    private ObjecState _State = ObjecState.ENABLED;
    public ObjecState State
    {
        get { return _State; }
        set { _State = value; }
    }

    void Start () {
        old_val = 0;
        new_val = 0; 
        is_playing = false;
        transform.position = target.position;

    }

    public void EnableCambyType(int Type)
    {
        for(int i=0;i < CameraCollection.Length;i++)
        {
            if(i != Type)
            {
                CameraCollection[i].SetActive(false);
            }
        }

        // Type must be a valid index; every other camera is switched off first, then this one on.
        CameraCollection[Type].SetActive(true);
    }

    public void DisableSnowFall(int Type,bool value)
    {
        CameraCollection[Type].gameObject.transform.FindChild("Heavy Snowfall").gameObject.SetActive(value);
    }
	// Update is called once per frame
	void Update () {
        if (!stateBased)
        {
            transform.position = Vector3.Lerp(transform.position, target.position, lerpFactor);
        }
        else //state check
        {
            if (State == ObjecState.ENABLED)
            {
                transform.position = Vector3.Lerp(transform.position, target.position, lerpFactor);
            }
            
        }
    }

    public enum ObjecState
    {
        ENABLED,
        DISABLED
    }
}
