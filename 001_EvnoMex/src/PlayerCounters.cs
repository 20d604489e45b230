/// <summary>
/// Player statistics kept by name (ToString) on the social backend.
/// </summary>
public enum PlayerCounters
{
	TotalCaptainPictures,
	TimesTailKnockedDown
}
