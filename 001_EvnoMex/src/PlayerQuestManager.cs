public class PlayerQuestManager
{
	/// <summary>
	/// Quest statistics kept by name (ToString) on the social backend.
	/// </summary>
	public enum Quests
	{
		TotalMasteries
	}
}
