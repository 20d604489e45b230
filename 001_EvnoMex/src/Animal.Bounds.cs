using System.Collections.Generic;
using UnityEngine;

public partial class Animal
{
	/// <summary>
	/// The x/y bounds of points already projected to the screen (ConcatenateBoxColliderVertexes).
	/// Not valid without points or when a point left the depth range -1..1, which is what a point
	/// behind the camera does after the perspective divide.
	/// </summary>
	public static bool CalculateVertexes2DBounds(List<Vector3> vertexes, out Rect bounds)
	{
		Vector2 min = new Vector2(Mathf.Infinity, Mathf.Infinity);
		Vector2 max = new Vector2(Mathf.NegativeInfinity, Mathf.NegativeInfinity);
		bool valid = vertexes.Count > 0;
		foreach (Vector3 vertex in vertexes)
		{
			if (vertex.z < -1f || vertex.z > 1f)
			{
				valid = false;
			}
			min = Vector2.Min(min, vertex);
			max = Vector2.Max(max, vertex);
		}
		bounds = new Rect(min.x, min.y, max.x - min.x, max.y - min.y);
		return valid;
	}
}
