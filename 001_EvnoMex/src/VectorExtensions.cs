using System.Collections.Generic;
using UnityEngine;

namespace VectorExtensions
{
	public static class Vector3Extensions
	{
		/// <summary>
		/// x, y, z as the three-float list the save data stores positions in (ToVector3 reads it back).
		/// </summary>
		public static List<float> ToList(this Vector3 vector)
		{
			return new List<float> { vector.x, vector.y, vector.z };
		}

		public static Vector3 ToVector3(this IList<float> list)
		{
			return new Vector3(list[0], list[1], list[2]);
		}
	}
}
