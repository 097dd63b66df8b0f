/// <summary>
/// The weapon table and which gun is equipped; only the AK47 is unlocked at first.
/// </summary>
public class WeaponRManager {
	WeaponR[] weapons = {
		new WeaponR("AK47", "ak47", 35, 0.1f, 2.5f, 5, 30, 0, 20, true),
		new WeaponR("M4A1", "m4a1", 33, 0.09f, 2.2f, 3, 30, 2000, 25, false),
		new WeaponR("AWP", "awp", 90, 1.2f, 3.5f, 2, 10, 5000, 40, false),
		new WeaponR("M249", "m249", 30, 0.08f, 4f, 2, 100, 8000, 60, false),
	};

	int equiped = 0;

	public WeaponR GetWeapon(int i) {
		return weapons[i];
	}

	public bool CheckCurGunEquiped(int i) {
		return i == equiped;
	}

	public void EquipeGun(int i) {
		equiped = i;
	}
}
