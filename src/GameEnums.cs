public enum CrossFireState {
	NO_CrossFire = 0,
	CrossFire = 1,
}

/// <summary>
/// Death animation kinds; None (0) means no death animation.
/// </summary>
public enum DIE {
	None = 0,
	Die_Crouch_AK47 = 1,
	Die_Crouch_ShotGun = 2,
	Die_FrontDown = 3,
	Die_BackDown = 4,
	Die_LeftDown = 5,
	Die_RightDown = 6,
}

/// <summary>
/// Which screen or store tab is showing.
/// </summary>
public enum GameState {
	MENU,
	MAP,
	SET,
	SHOP,
	WEAPON,
	DEFENSE,
	LEVEL,
}
