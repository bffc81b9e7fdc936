/*
 * Slides this object's local position to one of the places in Positions: after the given delay it moves there
 * over `time` seconds of game time, then calls back. Position 0 is where the panel shows (InAnimation), position 1
 * where it is out of sight (OutAnimation). A new move replaces the one under way; `instant` jumps without sliding.
 */
using System;
using UnityEngine;

public class AnimateTweenUsingPositionArray : MonoBehaviour
{
    public Vector3[] Positions;
    public float time = 0.5f;

    private Vector3 startPosition, targetPosition;
    private float delayLeft, elapsed, duration;
    private bool isMoving;
    private Action onMoved;

    public void InAnimation()
    {
        MoveToPostion(0);
    }

    public void OutAnimation()
    {
        MoveToPostion(1);
    }

    public void MoveToPostion(int index, bool instant = false, float delay = 0f, Action callback = null)
    {
        startPosition = transform.localPosition;
        targetPosition = Positions[index];
        duration = instant ? 0f : time;
        delayLeft = delay;
        elapsed = 0f;
        onMoved = callback;
        isMoving = true;
    }

    void Update()
    {
        if (!isMoving)
            return;
        if (delayLeft > 0f)
        {
            delayLeft -= Time.deltaTime;
            startPosition = transform.localPosition;
            return;
        }
        elapsed += Time.deltaTime;
        float t = duration > 0f ? elapsed / duration : 1f;
        transform.localPosition = Vector3.Lerp(startPosition, targetPosition, t);
        if (t < 1f)
            return;
        isMoving = false;
        Action callback = onMoved;
        onMoved = null;
        if (callback != null)
            callback();
    }
}
