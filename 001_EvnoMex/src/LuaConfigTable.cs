/*
 * Comparers that order camera island configs and camera configs by their Order value, lowest
 * first, for use with sorting calls that accept an IComparer.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

internal class CameraIslandConfigOrderComparer : IComparer<PBConfig.CameraIslandConfig>
{
    public int Compare(PBConfig.CameraIslandConfig left, PBConfig.CameraIslandConfig right)
    {
        return left.Order.CompareTo(right.Order);
    }
}

internal class CameraConfigOrderComparer : IComparer<PBConfig.CameraConfig>
{
    public int Compare(PBConfig.CameraConfig left, PBConfig.CameraConfig right)
    {
        return left.Order.CompareTo(right.Order);
    }
}
