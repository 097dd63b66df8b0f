using UnityEngine;
using System.Collections;

/// <summary>
/// Loading screen of the first start: shows for two seconds, then gives way to the main menu.
/// </summary>
public class Loading : MonoBehaviour {
	public static Loading loadScript;

	public GameObject loadObj;

	void Awake() {
		loadScript = this;
	}

	public void ShowLoading(bool bShow) {
		loadObj.SetActive(bShow);
		if(bShow) {
			StartCoroutine(ShowMenu());
		}
	}

	IEnumerator ShowMenu() {
		yield return new WaitForSeconds(2f);
		ShowLoading(false);
		Menu.menuScript.ShowMenu(true);
	}
}
