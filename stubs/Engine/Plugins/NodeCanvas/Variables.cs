// Stand-in for NodeCanvas's blackboard variables (NodeCanvas.Variables.BB*): each holds its value.
using System.Collections.Generic;
using UnityEngine;

namespace NodeCanvas.Variables
{
	public abstract class BBVariable<T>
	{
		/// <summary>
		/// Kept here even with dataName set, while NodeCanvas reads that variable from the
		/// blackboard.
		/// </summary>
		public T value;
		public bool blackboardOnly;
		public string dataName;

		public bool isNull { get { return Equals(value, default(T)); } }

		public override string ToString()
		{
			return string.IsNullOrEmpty(dataName) ? (value == null ? "null" : value.ToString()) : "$" + dataName;
		}
	}

	public class BBGameObject : BBVariable<GameObject> { }
	public class BBGameObjectList : BBVariable<List<GameObject>> { }
	public class BBVector : BBVariable<Vector3> { }
	public class BBVectorList : BBVariable<List<Vector3>> { }
	public class BBFloat : BBVariable<float> { }
	public class BBInt : BBVariable<int> { }
	public class BBString : BBVariable<string> { }
	public class BBAnimationCurve : BBVariable<AnimationCurve> { }
}
