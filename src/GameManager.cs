using UnityEngine;

/// <summary>
/// Rating, sharing, achievements and leaderboards, all on the Android side.
/// </summary>
public static class GameManager {
	/// <summary>
	/// Calls the static method of that name of the Android side's Java class.
	/// </summary>
	public static void CallAndroid(string method) {
		AndroidJavaClass main = new AndroidJavaClass("com.example.ucpaysdk.PayManager");
		main.CallStatic(method);
	}

	public static void RateGame() {
		CallAndroid("RateGame");
	}

	public static void ShareOther() {
		CallAndroid("ShareOther");
	}

	public static void ShowAchievementsRequested() {
		CallAndroid("ShowAchievementsRequested");
	}

	public static void ShowLeaderboardsRequested() {
		CallAndroid("ShowLeaderboardsRequested");
	}
}
