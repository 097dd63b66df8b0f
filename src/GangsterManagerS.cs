/// <summary>
/// The level picked for the next game; -1 = none.
/// </summary>
public static class GangsterManagerS {
	public static int curSelectLevel = -1;
}
