/// <summary>
/// Numbers of the zombie mode: what each defence level costs.
/// </summary>
public static class NumericalZombieModeManager {
	public static int needCoinsUpgrade(int level) {
		return 200 * level;
	}
}
