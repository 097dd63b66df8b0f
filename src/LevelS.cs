using UnityEngine;

/// <summary>
/// Level screen: picks the level of the chosen map; the store's Play then starts it.
/// </summary>
public class LevelS : MonoBehaviour {
	public static LevelS levelScript;

	public GameObject levelObj;

	void Awake() {
		levelScript = this;
	}

	public void ShowLevelS(bool bShow) {
		if(bShow) {
			GameR.SetGameState(GameState.LEVEL);
			GangsterManagerS.curSelectLevel = -1;
		}
		levelObj.SetActive(bShow);
	}

	public void LevelBtnResponse() {
		if(BtnClick.btnname == "Back") {
			ShowLevelS(false);
			Store.storeScript.ShowStore(true, GameState.MAP);
		}
		else if(BtnClick.btnname.StartsWith("Level")) {
			// "Level1" is level index 0.
			GangsterManagerS.curSelectLevel = int.Parse(BtnClick.btnname.Replace("Level", string.Empty)) - 1;
		}
	}
}
