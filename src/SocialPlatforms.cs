/*
 * Sends leaderboard and achievement calls through Unity's Social API, with Google Play Games
 * activated as its platform in Start. Each public action goes through IsAuthenticated, so it runs
 * at once when signed in or after a successful sign-in, and is dropped if sign-in fails.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;

public class SocialPlatforms : MonoBehaviour {

	void Start () {
		PlayGamesPlatform.Activate();
	}

	void Update () {
	}

	/// <summary>
	/// onSignedIn may be null; a failed sign-in returns quietly without calling it.
	/// </summary>
	public void Authenticate(System.Action onSignedIn = null){
		Social.localUser.Authenticate((bool success) => {
			if (!success) {
				return;
			}
			if (onSignedIn != null) {
				onSignedIn();
			}
		});
	}

	/// <summary>
	/// Runs the call at once when signed in; else starts sign-in and runs it only once sign-in
	/// succeeds.
	/// </summary>
	public void IsAuthenticated(System.Action onSignedIn) {
		if (!PlayGamesPlatform.Instance.IsAuthenticated()) {
			Authenticate(onSignedIn);
		} else {
			onSignedIn();
		}
	}

	public void ShowLeaderboards(){
		IsAuthenticated(Social.ShowLeaderboardUI);
	}

	public void ReportScore(long highscore, string leaderboardID){
		IsAuthenticated(() => {
			Debug.Log("Reporting score " + highscore + " on leaderboard " + leaderboardID);
			Social.ReportScore(highscore, leaderboardID, (bool success) => {
				Debug.Log(success ? "Reported score successfully" : "Failed to report score");
			});
		});
	}

	public void ShowAchievements() {
		IsAuthenticated(Social.ShowAchievementsUI);
	}

	public void ReportAchievement(string achievementID){
		IsAuthenticated(() => {
			// A progress of 100 reports the achievement as fully earned.
			Social.ReportProgress(achievementID, 100.0f, (bool result) => {
				Debug.Log(result ? "Reported achievement" : "Failed to report achievement");
			});
		});
	}

	public void ReportIncrementAchievement(string achievementID, int value){
		// Adds value steps to an incremental achievement; the result passed to the callback is
		// ignored.
		IsAuthenticated(() => PlayGamesPlatform.Instance.IncrementAchievement(achievementID, value, (bool success) => {
		}));
	}

}
