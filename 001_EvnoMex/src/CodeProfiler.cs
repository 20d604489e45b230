using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Code profiling.
/// </summary>
public class CodeProfiler : MonoBehaviour
{
    /// <summary>
    /// Profiling -> output interval.
    /// </summary>
    private float nextOutputTime = 5f;
    /// <summary>
    /// Only static Begin and End are offered, so calls can come from anywhere without a reference
    /// to this component.
    /// </summary>
    private static string displayText;

    /// <summary>
    /// Time-id.
    /// </summary>
    private float startTime;

    /// <summary>
    /// Recordings.
    /// </summary>
    private static Dictionary<string, ProfilerRecording> recordings = new Dictionary<string, ProfilerRecording>();

    /// <summary>
    /// Number of frames.
    /// </summary>
    private int numFrames;
    private UnityEngine.Rect displayRect = new Rect(10, 10, 460, 300);

    private void Awake()
    {
    }

    private void OnGUI()
    {
    }

    /// <summary>
    /// Every method is empty, so calls to Begin and End cost only the call and record nothing.
    /// </summary>
    public static void Reset()
    {
    }

    public static void Begin(string id)
    {
    }

    public static void End(string id)
    {
    }

    public static void PrintRecording()
    {
    }

    private void Update()
    {
    }
}
