 /*
  * Holds the per-episode level data set in the Inspector; index 0 is episode 1.
  */
 using UnityEngine;

public class Sniper3dEpisodeInfo : MonoBehaviour
{
    public Sniper3DLevelInfo[] _EpisodeData; // Episode level info
    private void Start()
    {
    }
    private void Update()
    {
    }
}
