/// <summary>
/// Texts shown to the player.
/// </summary>
public static class GameStringR {
	public static string cantBuyBullet = "武器未解锁,不能购买弹夹.";
}
