/// <summary>
/// The player: coins and defence level.
/// </summary>
public class PlayerR {
	public int coins = 3000;
	public int deflevel = 1;

	public void setDefLevel(int n) {
		deflevel = n;
	}
}
