// Stand-in for the Unify community script ProfilerRecording: accumulates the time between Start and
// Stop with a Stopwatch.
using System.Diagnostics;

public class ProfilerRecording
{
	readonly Stopwatch watch = new Stopwatch();

	public ProfilerRecording(string id) { this.id = id; }

	public readonly string id;
	public double Seconds { get { return watch.Elapsed.TotalSeconds; } }

	public void Start() { watch.Start(); }
	public void Stop() { watch.Stop(); }
}
