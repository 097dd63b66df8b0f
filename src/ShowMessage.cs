using UnityEngine;
using System.Collections;

/// <summary>
/// Shows a short message in its label for two seconds.
/// </summary>
public class ShowMessage : MonoBehaviour {
	public static ShowMessage msg;

	public UILabel label;

	void Awake() {
		msg = this;
	}

	public void showMsg(string text) {
		label.text = text;
		label.gameObject.SetActive(true);
		StartCoroutine(Hide());
	}

	IEnumerator Hide() {
		yield return new WaitForSeconds(2f);
		label.gameObject.SetActive(false);
	}
}
