using UnityEngine;

/// <summary>
/// The store's sounds: equipping a gun and buying clips.
/// </summary>
public class GameSoundResR : MonoBehaviour {
	public static GameSoundResR gameSoundRes;

	public AudioSource audioSource;
	public AudioClip equip;
	public AudioClip buyBullet;

	void Awake() {
		gameSoundRes = this;
	}

	public void PlayEquip() {
		audioSource.PlayOneShot(equip);
	}

	public void PlayBuyBullet() {
		audioSource.PlayOneShot(buyBullet);
	}
}
