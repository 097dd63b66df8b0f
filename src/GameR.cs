using UnityEngine;

/// <summary>
/// Global game data: the current state, the managers, the settings and the scene being loaded.
/// </summary>
public static class GameR {
	public static GameState gameState;

	public static WeaponRManager weaponManager = new WeaponRManager();
	public static PropRManager propManager = new PropRManager();
	public static ModeRManager modeManager = new ModeRManager();
	public static MapRManager mapManager = new MapRManager();

	public static AsyncOperation async;

	public static float sensitivityValue = 1f;
	public static float smoothSpeed = 1f;

	public static GameSoundResR gameSoundRes { get { return GameSoundResR.gameSoundRes; } }

	public static void SetGameState(GameState state) {
		gameState = state;
	}
}
