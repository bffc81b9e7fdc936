/*
 * A pooled fire effect (see PoolHandler). fire turns it to the given angles, shows the effect for
 * material matId (one child per material in effects) and returns it to its pool after
 * recycleTime seconds.
 */
using UnityEngine;

public class FireEffectParticleScript : MonoBehaviour
{
    public GameObject[] effects;
    public float recycleTime = 1;

    public void fire(Vector3 angle, int matId)
    {
        transform.eulerAngles = angle;
        for (int i = 0; i < effects.Length; i++)
        {
            effects[i].SetActive(i == matId);
        }
        Invoke("recycleEffect", recycleTime);
    }

    void recycleEffect()
    {
        this.Recycle();
    }
}
