using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The last few values of a moving vector with their times, to estimate its speed.
/// </summary>
public class VectorHistory
{
	private readonly int capacity;
	private readonly List<Vector3> values = new List<Vector3>();
	private readonly List<float> times = new List<float>();

	public VectorHistory(int capacity)
	{
		this.capacity = capacity;
	}

	/// <summary>
	/// The oldest value is dropped once capacity is reached.
	/// </summary>
	public void Add(Vector3 value)
	{
		if (values.Count == capacity)
		{
			values.RemoveAt(0);
			times.RemoveAt(0);
		}
		values.Add(value);
		times.Add(Time.time);
	}

	public void Clear()
	{
		values.Clear();
		times.Clear();
	}

	/// <summary>
	/// Change per second from the newest value back to the first one at least timeSpan older (or
	/// the oldest kept); zero with no time between them.
	/// </summary>
	public Vector3 ApproximateSpeed(float timeSpan)
	{
		int last = values.Count - 1;
		int first = last;
		while (first > 0 && times[last] - times[first] < timeSpan)
		{
			first--;
		}
		float elapsed = last < 0 ? 0f : times[last] - times[first];
		return elapsed > 0f ? (values[last] - values[first]) / elapsed : Vector3.zero;
	}
}
