/// <summary>
/// Ads through the Android side: the full-screen ad, and the reward video that gives free coins.
/// </summary>
public static class AdsManager {
	public const int freeCoins = 100;

	public static void ShowFullAds(Callback callback) {
		GameManager.CallAndroid("ShowFullAds");
		callback();
	}

	public static void GetFreeCoins() {
		GameManager.CallAndroid("GetFreeCoins");
		PlayerRManager.player.coins += freeCoins;
		Store.storeScript.UpdateStore();
	}
}
