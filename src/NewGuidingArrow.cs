/*
 * The arrow over the player's head. While enabled it turns, about the vertical only, toward where
 * the player should go: the hint now shown by hints, or, when none is shown, the escape checkpoint.
 */
using UnityEngine;

public class NewGuidingArrow : MonoBehaviour
{
    public HintsSerialActivation hints;

    void Update()
    {
        GameObject target = null;
        if (hints.currentHintnumber < hints.Hints.Length && hints.Hints[hints.currentHintnumber].gameObject.activeInHierarchy)
        {
            target = hints.Hints[hints.currentHintnumber].gameObject;
        }
        else
        {
            target = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_ESCAPE_CHECKPOINT);
        }
        if (target)
        {
            Vector3 direction = target.transform.position - transform.position;
            direction.y = 0;
            if (direction != Vector3.zero)
            {
                transform.rotation = Quaternion.LookRotation(direction);
            }
        }
    }
}
