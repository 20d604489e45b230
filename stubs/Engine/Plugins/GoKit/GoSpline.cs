// Stand-in for GoKit's GoSpline: a Catmull-Rom path through its nodes (the first and last node only
// steer the ends) or straight lines between them, walked at even speed by distance. A named path is
// read from StreamingAssets/<name>.asset (GoKit's format: x, y, z floats per node).
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class GoSpline
{
	const int Samples = 20;

	public List<Vector3> nodes;
	public int currentSegment;
	public float currentSegmentFloat;
	public float PathLength { get; private set; }

	readonly bool straight;
	float[] lengths;

	public GoSpline(List<Vector3> nodes, bool useStraightLines = false)
	{
		this.nodes = nodes;
		// Three nodes give straight lines and four a Catmull-Rom segment here, while GoKit uses
		// quadratic and cubic Bézier curves for those counts.
		straight = useStraightLines || nodes.Count < 4;
	}

	public GoSpline(string pathAssetName, bool useStraightLines = false) : this(Load(pathAssetName), useStraightLines) { }

	static List<Vector3> Load(string name)
	{
		var list = new List<Vector3>();
		string path = Path.Combine(Application.streamingAssetsPath, name.EndsWith(".asset") ? name : name + ".asset");
		if (!File.Exists(path))
		{
			Debug.LogError("GoSpline: path asset not found: " + path);
			return list;
		}
		using (var reader = new BinaryReader(File.OpenRead(path)))
			while (reader.BaseStream.Length - reader.BaseStream.Position >= 12)
				list.Add(new Vector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle()));
		return list;
	}

	int SegmentCount { get { return Mathf.Max(0, straight ? nodes.Count - 1 : nodes.Count - 3); } }

	Vector3 Point(int segment, float u)
	{
		if (straight) return Vector3.Lerp(nodes[segment], nodes[segment + 1], u);
		Vector3 p0 = nodes[segment], p1 = nodes[segment + 1], p2 = nodes[segment + 2], p3 = nodes[segment + 3];
		float u2 = u * u, u3 = u2 * u;
		return 0.5f * (2f * p1 + (p2 - p0) * u + (2f * p0 - 5f * p1 + 4f * p2 - p3) * u2 + (3f * p1 - p0 - 3f * p2 + p3) * u3);
	}

	public void buildPath()
	{
		lengths = new float[SegmentCount];
		PathLength = 0f;
		for (int s = 0; s < lengths.Length; s++)
		{
			Vector3 previous = Point(s, 0f);
			for (int i = 1; i <= Samples; i++)
			{
				Vector3 p = Point(s, (float)i / Samples);
				lengths[s] += Vector3.Distance(previous, p);
				previous = p;
			}
			PathLength += lengths[s];
		}
	}

	public Vector3 getPointOnPath(float t)
	{
		if (lengths == null) buildPath();
		if (lengths.Length == 0) return nodes.Count > 0 ? nodes[0] : Vector3.zero;
		float distance = Mathf.Clamp01(t) * PathLength;
		int segment = 0;
		while (segment < lengths.Length - 1 && distance > lengths[segment])
		{
			distance -= lengths[segment];
			segment++;
		}
		float u = lengths[segment] > 0f ? Mathf.Clamp01(distance / lengths[segment]) : 0f;
		currentSegment = segment;
		currentSegmentFloat = segment + u;
		return Point(segment, u);
	}

	/// <summary>
	/// Draws nothing in this stub, unlike GoKit, which draws the path with gizmo lines.
	/// </summary>
	public void drawGizmos(float resolution) { }
}
