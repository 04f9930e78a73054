/*
 * Starts a leaderboard list at the top scores or around the player; numbering starts at 1.
 */
namespace GooglePlayGames.BasicApi
{
	public enum LeaderboardStart
	{
		TopScores = 1,
		PlayerCentered
	}
}
