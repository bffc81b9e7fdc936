/*
 * Pairs a material with the start, peak and end colours set for it.
 */
using System;
using UnityEngine;

[Serializable]
public class mMaterialColor
{
    public Material Mat;
    public mColorValues colorValues;
}
