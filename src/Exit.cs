/*
 * Shows or hides the exit panel; Awake publishes the instance as exitScript.
 */
using UnityEngine;

/// <summary>
/// The exit panel.
/// </summary>
public class Exit : MonoBehaviour {
	public static Exit exitScript;

	public GameObject exitObj;

	void Awake() {
		exitScript = this;
	}

	public void ShowExit(bool bShow, bool bAds) {
		exitObj.SetActive(bShow);
	}
}
