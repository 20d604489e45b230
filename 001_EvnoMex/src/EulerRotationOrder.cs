/// These are the currently know RotationOrders that one can find in a .fbx file.
public enum EulerRotationOrder {
    /// <summary>
    /// Each name gives the axis sequence; values are implicit, 0 to 5.
    /// </summary>
    XYZ,
    YZX,
    ZXY,
    XZY,
    YXZ,
    ZYX
}
