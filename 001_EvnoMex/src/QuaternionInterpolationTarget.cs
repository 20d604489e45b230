/*
 * Pairs a quaternion with a float weight for use as an interpolation target.
 */
using UnityEngine;

public struct QuaternionInterpolationTarget
{
    public Quaternion quaternion;
    public float weight;
}
