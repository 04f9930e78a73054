// Stand-in for the Google Play Games service, which cannot be reached here: it signs in a local
// player, keeps what a signed-in player reports, and its two screens print what it kept.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();
		public readonly Dictionary<string, long> scores = new Dictionary<string, long>();
		public readonly Dictionary<string, double> progress = new Dictionary<string, double>();
		public readonly Dictionary<string, int> steps = new Dictionary<string, int>();
		bool authenticated;

		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser => this;

		// Sign-in answers on the next frame, as the service answers after the call returns.
		public void Authenticate(Action<bool> callback)
		{
			EngineLoop.AnswerNextFrame(() =>
			{
				authenticated = true;
				callback(true);
			});
		}

		public bool IsAuthenticated() => authenticated;

		public void SignOut() => authenticated = false;

		// Each callback answers whether the call was taken: only a signed-in player's are.
		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (authenticated) scores[board] = score;
			callback(authenticated);
		}

		public void ReportProgress(string achievementID, double value, Action<bool> callback)
		{
			if (authenticated) progress[achievementID] = value;
			callback(authenticated);
		}

		public void IncrementAchievement(string achievementID, int count, Action<bool> callback)
		{
			if (authenticated) steps[achievementID] = steps.GetValueOrDefault(achievementID) + count;
			callback(authenticated);
		}

		public void ShowLeaderboardUI()
		{
			if (!authenticated) return;
			Console.WriteLine("Leaderboards:");
			foreach (KeyValuePair<string, long> score in scores) Console.WriteLine($"  {score.Key}: {score.Value}");
		}

		public void ShowAchievementsUI()
		{
			if (!authenticated) return;
			Console.WriteLine("Achievements:");
			foreach (KeyValuePair<string, double> item in progress) Console.WriteLine($"  {item.Key}: {item.Value}%");
			foreach (KeyValuePair<string, int> item in steps) Console.WriteLine($"  {item.Key}: {item.Value} steps");
		}
	}
}
