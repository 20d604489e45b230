/*
 * Shared types for shape, mesh and scatter code: enums for handles, easing, scatter mode and
 * scale, color channel, axis and repeat mode, plus plain structs that carry skinning and mesh
 * arrays, triangle index lists and scatter instances.
 */
using UnityEngine;

public enum MegaHandleType {
	Position = 0,
	Free = 1,
}

/// <summary>
/// The array fields hold references, so copying this struct shares the same arrays instead of
/// duplicating them.
/// </summary>
public struct SkinParameters
{	
	public Matrix4x4[] bindPoses;
	public Transform[] bones;
	public BoneWeight[] weights;
}

public struct MeshParameters
{
    public Vector3[] vertices;
    public Matrix4x4[] bindPoses;
    public BoneWeight[] boneWeights;
    public Color[] colors;
    public Vector3[] normals;
    public Vector4[] tangents;
    public int[] triangles;
    public Vector2[] uv;
    public Vector2[] uv2;
}

public struct MegaTriList
{
	public int[]	tris;
}

public enum MegaShapeEase
{
	Linear		= 0,
	Sine		= 1,
}

public enum MegaScatterMode
{
	Density		= 0,
	Count		= 1,
}

public enum MegaScatterScaleMode
{
	XYZ		= 0,
	XY		= 1,
	XZ		= 2,
	YZ		= 3,
}

public enum MegaRGB
{
	Red		= 0,
	Green	= 1,
	Blue	= 2,
	Alpha	= 3,
}

public struct MegaScatterInst {
	public Vector3 p;
	public float r;
}

public enum MegaAxis
{
	X		= 0,
	Y		= 1,
	Z		= 2,
}

public	enum MegaRepeatMode { Loop=0, Clamp=1, PingPong=2 };
