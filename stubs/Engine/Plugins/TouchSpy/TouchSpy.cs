// Stand-in for TouchSpy (a native touch-force reader). No device reports touch force here, so every
// finger's data says force 0 of a maximum 0.
using UnityEngine;

public class TouchSpy : MonoBehaviour
{
	public class UnityTouchData
	{
		public float force;
		public float maxForce;
	}

	static TouchSpy instance;

	public static TouchSpy Instance
	{
		get
		{
			if (instance == null) instance = new GameObject("TouchSpy").AddComponent<TouchSpy>();
			return instance;
		}
	}

	public void Nop() { }

	public UnityTouchData GetTouchDataForFingerId(int fingerId) { return new UnityTouchData(); }
}
