/*
 * A pooled spent shell (see PoolHandler.spawnShell). playAnim plays its animation and returns it to
 * its pool after recycleTime seconds.
 */
using UnityEngine;

public class DestroyBullet : MonoBehaviour
{
    public float recycleTime = 1;

    public void playAnim()
    {
        GetComponent<Animation>().Play();
        Invoke("recycleShell", recycleTime);
    }

    void recycleShell()
    {
        this.Recycle();
    }
}
