using UnityEngine;

/// <summary>
/// On every button: keeps the name of the last button clicked for the response methods.
/// </summary>
public class BtnClick : MonoBehaviour {
	public static string btnname;

	void OnClick() {
		btnname = gameObject.name;
	}
}
