using UnityEngine;

/// <summary>
/// Runs the menu animations and tells which panels have finished animating.
/// </summary>
public class UIManager : MonoBehaviour {
	public static UIManager Instance;

	public bool storeComplete = true;
	public bool weaponComplete = true;
	public bool mapComplete = true;
	public bool setComplete = true;
	public bool defneseComplete = true;
	public bool shopComplete = true;
	public bool menuComplete = true;

	void Awake() {
		Instance = this;
	}
}
