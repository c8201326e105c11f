// Stand-in for Google Play Games, a sign-in service: sign-in succeeds, each leaderboard keeps its best
// score, achievements are kept as unlocked, and saved-game slots keep their bytes for this run.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi
{
	public interface OnStateLoadedListener
	{
		void OnStateLoaded(bool success, int slot, byte[] data);
		byte[] OnStateConflict(int slot, byte[] localData, byte[] serverData);
		void OnStateSaved(bool success, int slot);
	}
}

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		static PlayGamesPlatform instance;
		bool signedIn;
		readonly SortedDictionary<string, long> scores = new SortedDictionary<string, long>();
		readonly SortedSet<string> achievements = new SortedSet<string>();
		readonly Dictionary<int, byte[]> slots = new Dictionary<int, byte[]>();

		public static PlayGamesPlatform Instance { get { return instance ?? (instance = new PlayGamesPlatform()); } }

		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get { return signedIn; } }
		public string userName { get { return signedIn ? "Player" : ""; } }

		/// <summary>
		/// Sign-in always succeeds at once and calls back true, unlike Google Play Games, whose
		/// sign-in can fail.
		/// </summary>
		public void Authenticate(Action<bool> callback)
		{
			signedIn = true;
			Engine.Log("PlayGames: signed in");
			callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (signedIn) {
				long best;
				if (!scores.TryGetValue(board, out best) || score > best) scores[board] = score;
			}
			callback(signedIn);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (signedIn && progress >= 100.0) achievements.Add(achievementID);
			callback(signedIn);
		}

		/// <summary>
		/// Writes the kept scores to the log instead of opening the platform's leaderboard screen.
		/// </summary>
		public void ShowLeaderboardUI()
		{
			Engine.Log("PlayGames: leaderboards");
			foreach (var s in scores) Engine.Log("  " + s.Key + " " + s.Value);
		}

		public void ShowAchievementsUI()
		{
			Engine.Log("PlayGames: achievements");
			foreach (string a in achievements) Engine.Log("  " + a);
		}

		public void UpdateState(int slot, byte[] data, OnStateLoadedListener listener)
		{
			slots[slot] = (byte[])data.Clone();
			listener.OnStateSaved(true, slot);
		}

		public void LoadState(int slot, OnStateLoadedListener listener)
		{
			byte[] data;
			bool found = slots.TryGetValue(slot, out data);
			listener.OnStateLoaded(found, slot, data);
		}
	}
}
