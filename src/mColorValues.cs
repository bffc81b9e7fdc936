/*
 * A serializable set of three colours: start, peak and end.
 */
using System;
using UnityEngine;

[Serializable]
public class mColorValues
{
    public Color colorStartValue;
    public Color colorPeakValue;
    public Color colorEndValue;
}
