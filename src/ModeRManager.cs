/// <summary>
/// Progress in the game modes: the sniper mode level reached on each of the four maps.
/// </summary>
public class ModeRManager {
	int[] sniperModeLevels = new int[4];

	public int getSniperModeLevel(int map) {
		return sniperModeLevels[map];
	}
}
