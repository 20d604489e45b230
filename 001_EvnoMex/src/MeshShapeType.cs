/*
 * Four mesh shape kinds: fill, tube, box and ribbon.
 */
using UnityEngine;

public enum MeshShapeType
{
    Fill,
    Tube,
    Box,
    Ribbon
}
