using System.IO;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;
using static StateMachineBehaviour;

/// <summary>
/// One test a job of shared/JOBS.md, run from the start as a player would.
/// </summary>
public class JobTests : SceneTest
{
	[Fact]
	public void StartsAtHomeWithNewPlayerData()
	{
		Assert.Equal(StateMachine.HOME, State);
		Assert.True(Game.homePanel.activeSelf);
		Assert.False(Game.finishPanel.activeSelf);
		Assert.True(PlayGamesPlatform.Instance.IsAuthenticated());
		Assert.StartsWith("<color=#B71C1CFF>C</color>", Game.titleChromaText.text);
		PlayerData data = PlayerData.Load();
		Assert.True(File.Exists(Path.Combine(dataPath, "playerData.json")));
		Assert.False(data.playedTutorial);
		Assert.Equal(999, data.bestNormal);
		Assert.Equal(Enumerable.Range(0, 6), data.dicAchievements.Keys.OrderBy(id => id));
		Assert.True(Game.removeAds.activeSelf);
	}
}
