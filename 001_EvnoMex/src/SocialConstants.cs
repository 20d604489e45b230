/*
 * Aliases the social library's leaderboard type so the constant below stays short.
 */
using LeaderboardType = MinoVo.Social.LeaderboardType;

public static class SocialConstants
{
	public const LeaderboardType LEADERBOARD_GLOBAL = LeaderboardType.Global;
}
