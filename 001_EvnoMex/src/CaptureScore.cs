/// <summary>
/// Holds one keyed, titled score entry with raw, final and percentage values.
/// </summary>
public class CaptureScore
{
	public string key;

	public string title;

	public int score;

	public int raw_score;

	public float scorePct;

	public bool bonus;

	public string debug;

	public string specialTagDesc;
}
