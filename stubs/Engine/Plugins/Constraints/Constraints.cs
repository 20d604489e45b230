// Stand-in for the Maya-style constraint components. Their targets and weights come from scene data,
// which is not rebuilt here, so Compute leaves the object where it is.
using UnityEngine;

public class PointConstraint : MonoBehaviour
{
	public void Compute() { }
}

public class OrientConstraint : MonoBehaviour
{
	public void Compute() { }
}
