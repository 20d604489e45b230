/*
 * Lets an AchievementManager be injected into an implementing object through a setter.
 */
using UnityEngine;

public interface IAchievementManagerRequired
{
	void SetAchievementManager(AchievementManager controller);

}
