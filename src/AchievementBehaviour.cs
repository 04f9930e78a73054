using UnityEngine;

/// <summary>
/// On each win, unlocks the achievement of the mode just won once, and advances the two play-count
/// achievements by one.
/// </summary>
public class AchievementBehaviour : MonoBehaviour {

	SocialPlatforms socialPlatforms;

	/// <summary>
	/// Indexed by game mode, like the item ids of achievementsData.json.
	/// </summary>
	string[] modeAchievements = {
		ChromaStackIDs.achievement_normal_mode,
		ChromaStackIDs.achievement_hard_mode,
		ChromaStackIDs.achievement_hardest_mode,
		ChromaStackIDs.achievement_insane_mode,
		ChromaStackIDs.achievement_normal_mirror_mode,
		ChromaStackIDs.achievement_hard_mirror_mode
	};

	void Start () {
		socialPlatforms = FindObjectOfType<SocialPlatforms>();
	}

	public void CheckAchievementUnlock (PlayerData playerData) {
		AchievementItem item;
		if (playerData.dicAchievements.TryGetValue(playerData.gameMode, out item) && !item.unlocked) {
			item.unlocked = true;
			socialPlatforms.ReportAchievement(modeAchievements[playerData.gameMode]);
		}

		socialPlatforms.ReportIncrementAchievement(ChromaStackIDs.achievement_chroma_player, 1);
		socialPlatforms.ReportIncrementAchievement(ChromaStackIDs.achievement_chroma_master, 1);
	}
}
