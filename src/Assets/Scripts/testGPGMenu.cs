/*
 * Static wrappers over Unity's Social API; the static constructor makes PlayGamesPlatform the
 * active platform before any of them runs. Scores go to two fixed leaderboard IDs and achievements
 * are reported at 100 percent. Report results are ignored, and loginGoogle only logs its result.
 */
using UnityEngine;
using GooglePlayGames;

public static class testGPGMenu {

	const string HighFloorLeaderboard = "HighFloorLeaderboard";
	const string HighKillLeaderboard = "HighKillLeaderboard";

	static testGPGMenu () {
		PlayGamesPlatform.Activate ();
	}

	public static void loginGoogle () {
		if (!Social.localUser.authenticated) {
			Social.localUser.Authenticate ((bool success) => Debug.Log ("loginGoogle " + success));
		}
	}

	public static void viewRanking () {
		Social.ShowLeaderboardUI ();
	}

	public static void viewAchievement () {
		Social.ShowAchievementsUI ();
	}

	public static void postHighFloorLeaderboard (int floor) {
		Social.ReportScore (floor, HighFloorLeaderboard, (bool success) => {});
	}

	public static void postHighKillLeaderboard (int kill) {
		Social.ReportScore (kill, HighKillLeaderboard, (bool success) => {});
	}

	public static void postAchievement (string achievement) {
		Social.ReportProgress (achievement, 100.0, (bool success) => {});
	}
}
