/// <summary>
/// Read-only daily snap queries, sharing timeLeft and two counts with IDailySnapManager.
/// </summary>
public interface IDailySnapManagerPredicates
{
	bool isAvailable { get; }

	bool isComplete { get; }

	float timeLeft { get; }

	int numSilsUnveiled { get; }

	int numSilsWithPicture { get; }

	int numSils { get; }

	float AverageScore { get; }

	int TimesCompleted { get; }
}
