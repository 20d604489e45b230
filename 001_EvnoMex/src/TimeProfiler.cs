using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Class for time measure counters
/// </summary>
public class TimeProfiler {
	/// <summary>
	/// Recordings are keyed by id, so every Begin and End with the same id share one
	/// ProfilerRecording.
	/// </summary>
	private static Dictionary<string, ProfilerRecording> recordings = new Dictionary<string, ProfilerRecording>();

	/// <summary>
	/// Reset all recordings
	/// </summary>
	public static void Reset() {
		// A new dictionary is made, so a map returned earlier by GetAllRecodings keeps the old
		// recordings.
		recordings = new Dictionary<string, ProfilerRecording>();
	}

	/// <summary>
	/// Register a recording
	/// </summary>
	/// <param name="id">Identifier of the recording</param>
	public static void Begin(string id) {
		// A repeated Begin reuses the existing recording and only starts it again.
		if (!recordings.ContainsKey(id)) {
			recordings[id] = new ProfilerRecording(id);
		}
		recordings[id].Start();
	}

	/// <summary>
	/// End a recording
	/// </summary>
	/// <param name="id">Identifier of the recording</param>
	public static void End(string id) {
		if (!recordings.ContainsKey(id)) {
			Debug.LogError("TimeProfiler calling End without ever calling to Begin:'" + id + "'");
			return;
		}
		recordings[id].Stop();
	}

	/// <summary>
	/// Get all recordings
	/// </summary>
	/// <returns>All ProfilerRecordings</returns>
	public static Dictionary<string, ProfilerRecording> GetAllRecodings() {
		// The live map is returned, not a copy, so changes made by callers affect the profiler.
		return recordings;
	}
}
