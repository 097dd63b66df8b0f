/// <summary>
/// One weapon: its stats, its clips, its prices and whether it is unlocked.
/// </summary>
public class WeaponR {
	public string name;
	public string spriteName;
	public int attackPower;
	public float FRATES;
	public float RELOAD;
	public int clips;
	public int bulletsPerClip;
	public int price;
	public int clipPrice;
	public bool active;

	/// <summary>
	/// Arguments are stored in the order given; the table in WeaponRManager passes, for the AK47, 5
	/// clips of 30 bullets, price 0, clip price 20 and active true.
	/// </summary>
	public WeaponR(string name, string spriteName, int attackPower, float FRATES, float RELOAD, int clips, int bulletsPerClip, int price, int clipPrice, bool active) {
		this.name = name;
		this.spriteName = spriteName;
		this.attackPower = attackPower;
		this.FRATES = FRATES;
		this.RELOAD = RELOAD;
		this.clips = clips;
		this.bulletsPerClip = bulletsPerClip;
		this.price = price;
		this.clipPrice = clipPrice;
		this.active = active;
	}

	/// <summary>
	/// Returns clipPrice unchanged, so 20 for the AK47 from that table.
	/// </summary>
	public int getClipPrice() {
		return clipPrice;
	}

	public void setActive(bool bActive, bool bSave) {
		active = bActive;
	}

	public void setClips(int n, bool bSave) {
		clips = n;
	}
}
