/// <summary>
/// String constants naming the achievement and leaderboard identifiers for each game mode, mirror
/// variant and player milestone. GPGSIds declares the same twelve names with the same values. Being
/// const, each value is compiled into any code that reads it.
/// </summary>
public static class ChromaStackIDs
{
	public const string achievement_normal_mode = "YOUR_ACHIEVEMENT_NORMAL_MODE_ID";

	public const string achievement_hard_mode = "YOUR_ACHIEVEMENT_HARD_MODE_ID";

	public const string leaderboard_hard = "YOUR_LEADERBOARD_HARD_ID";

	public const string achievement_normal_mirror_mode = "YOUR_ACHIEVEMENT_NORMAL_MIRROR_MODE_ID";

	public const string achievement_hard_mirror_mode = "YOUR_ACHIEVEMENT_HARD_MIRROR_MODE_ID";

	public const string leaderboard_insane = "YOUR_LEADERBOARD_INSANE_ID";

	public const string leaderboard_normal = "YOUR_LEADERBOARD_NORMAL_ID";

	public const string leaderboard_hardest = "YOUR_LEADERBOARD_HARDEST_ID";

	public const string achievement_hardest_mode = "YOUR_ACHIEVEMENT_HARDEST_MODE_ID";

	public const string achievement_chroma_player = "YOUR_ACHIEVEMENT_CHROMA_PLAYER_ID";

	public const string achievement_chroma_master = "YOUR_ACHIEVEMENT_CHROMA_MASTER_ID";

	public const string achievement_insane_mode = "YOUR_ACHIEVEMENT_INSANE_MODE_ID";
}
