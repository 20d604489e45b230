/*
 * A progress record that is itself a string-to-object dictionary, and adds Init, Uid, State and
 * Accumulator.
 */
using System.Collections.Generic;

public interface IAchievementObjectiveProgress : IDictionary<string, object>
{
	void Init();

	string Uid { get; set; }

	int State { get; set; }

	float Accumulator { get; set; }
}
