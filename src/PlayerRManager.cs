/// <summary>
/// Holds the player.
/// </summary>
public static class PlayerRManager {
	public static PlayerR player = new PlayerR();
}
