using System;

/// <summary>
/// Pays for store purchases from the player's coins.
/// </summary>
public static class Shop {
	/// <summary>
	/// Buys as many as the coins pay for, up to count, and returns that number (0 when none).
	/// </summary>
	public static int Buy(int count, int price) {
		int n = Math.Min(count, PlayerRManager.player.coins / price);
		PlayerRManager.player.coins -= n * price;
		return n;
	}
}
