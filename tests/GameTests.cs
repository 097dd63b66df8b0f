/*
 * Drives the example scene through text commands and checks the screen text each command returns,
 * along with everything the game writes to the console. The constructor resets the static game
 * state and redirects Console output before it builds Example. Without that reset, coins, weapons
 * and logged calls from one test would carry into the next. Most tests start with "wait 3" to get
 * past the loading screen. They then send clicks, keys, slides and waits through Run, and check
 * the last screen or the GameR, Store and manager fields.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The screens and their buttons, played through the example's scene with fresh game data.
/// </summary>
public class GameTests {
	Example game;
	/// <summary>
	/// Collects every console line the game writes. Android calls, sounds and level loads are
	/// checked as ordered substrings of this text.
	/// </summary>
	StringWriter output = new StringWriter();

	public GameTests() {
		// These fields are static, so they outlive each test instance and must be rebuilt before
		// Example is created.
		Menu.bStarted = false;
		GameR.weaponManager = new WeaponRManager();
		GameR.propManager = new PropRManager();
		GameR.mapManager = new MapRManager();
		GameR.sensitivityValue = GameR.smoothSpeed = 1f;
		PlayerRManager.player = new PlayerR();
		// Redirected before Example is constructed, so anything it writes during setup is captured
		// too.
		System.Console.SetOut(output);
		game = new Example();
	}

	// Runs the commands and gives the last screen.
	string Run(params string[] commands) {
		// Stays null when no commands are given.
		string screen = null;
		foreach(string c in commands) {
			screen = game.Do(c);
		}
		return screen;
	}

	[Fact]
	public void FirstStartShowsLoadingThenMenu() {
		string screen = game.Screen();
		Assert.Contains("Loading: ", screen);
		Assert.DoesNotContain("Play", screen);
		// Loading takes more than 1.5 seconds of waits but no more than 3.
		Assert.Contains("Loading: ", Run("wait 1.5"));
		screen = Run("wait 1.5");
		Assert.DoesNotContain("Loading: ", screen);
		Assert.Contains("state: MENU\nbuttons: Exit More FreeCoins Rate Set Play Share", screen);
	}

	[Fact]
	public void ReloadGoesToMapTab() {
		string screen = Run("wait 3", "reload");
		Assert.Contains("state: MAP\nTitle: Map\nCoins: 3000\nMedical: 0\nScore1: 0\nScore2: 0\nScore3: 0\nScore4: 0\n", screen);
	}

	[Fact]
	public void MenuPlayAndSetOpenStoreTabs() {
		Assert.Contains("state: MAP\nTitle: Map", Run("wait 3", "click Play"));
		Assert.Contains("state: SET\nTitle: Set", Run("click Back", "click Set"));
	}

	[Fact]
	public void MenuButtonsReachAndroidSide() {
		// Rate, Share, Exit and Escape each log a call without opening the exit panel. Exit
		// appears twice in the log, once for the click and once for the key. More opens the panel
		// and logs ShowFullAds.
		Assert.DoesNotContain("ExitPanel", Run("wait 3", "click Rate", "click Share", "click Exit", "key Escape"));
		Assert.Contains("ExitPanel: ", Run("click More"));
		string p = "Android com.example.ucpaysdk.PayManager.";
		Assert.Contains(p + "RateGame\n" + p + "ShareOther\n" + p + "Exit\n" + p + "Exit\n" + p + "ShowFullAds\n", output.ToString());
	}

	[Fact]
	public void FreeCoinsAddReward() {
		// Each reward adds 100 coins: FreeCoins takes 3000 to 3100, and the shop's CoinsButton and
		// WatchAdButton add 100 more each.
		Assert.Contains("Coins: 3100", Run("wait 3", "click FreeCoins", "click Play"));
		Assert.Contains("Coins: 3200", Run("click Shop", "click CoinsButton"));
		Assert.Contains("Coins: 3300", Run("click WatchAdButton"));
	}

	[Fact]
	public void MenuSlidesOutAndIn() {
		Run("wait 3");
		// menuComplete stays false until a second of waits has passed. After that the menu is
		// inactive with Play at x 500. Key A brings it back, and it takes more than 0.5 but no
		// more than 1.5 seconds to reach 322.9, 210.9.
		Menu.menuScript.PlayHideAnimation();
		Assert.False(UIManager.Instance.menuComplete);
		Run("wait 1");
		Assert.True(UIManager.Instance.menuComplete);
		Assert.False(Menu.menuScript.menuObj.activeSelf);
		Assert.Equal(500, game.root.transform.FindChild("Menu").FindChild("Play").localPosition.x);

		Run("key A");
		Assert.True(Menu.menuScript.menuObj.activeSelf);
		Assert.False(UIManager.Instance.menuComplete);
		Run("wait 0.5");
		Assert.False(UIManager.Instance.menuComplete);
		string screen = Run("wait 1");
		Assert.True(UIManager.Instance.menuComplete);
		Assert.Contains("buttons: Exit More FreeCoins Rate Set Play Share", screen);
		Vector3 play = game.root.transform.FindChild("Menu").FindChild("Play").localPosition;
		Assert.Equal(322.9f, play.x);
		Assert.Equal(210.9f, play.y);
	}

	[Fact]
	public void StoreTabsShowOneTabAndReturnToMenu() {
		Run("wait 3", "click Play");
		// Triples of button to click, expected title, and the one child ending in "Tab" that
		// should be active.
		string[] tabs = { "TabMap", "Map", "MapTab", "Weapon", "Weapon", "WeaponTab", "Shop", "Shop", "ShopTab",
			"Defense", "Defense", "DefenseTab", "Set", "Set", "SetTab" };
		for(int i = 0; i < tabs.Length; i += 3) {
			Assert.Contains("Title: " + tabs[i + 1] + "\nCoins: 3000\nMedical: 0\n", Run("click " + tabs[i]));
			Transform store = game.root.transform.FindChild("Store");
			foreach(Transform tab in store) {
				// Only the chosen tab is active; Store children whose names don't end in "Tab"
				// stay active throughout.
				Assert.Equal(tab.gameObject.name == tabs[i + 2] || !tab.gameObject.name.EndsWith("Tab"), tab.gameObject.activeSelf);
			}
		}
		Assert.Contains("state: MENU\nbuttons: Exit", Run("click Back"));
		Assert.Contains("state: MENU\nbuttons: Exit", Run("click Play", "click Weapon", "key Escape"));
	}

	[Fact]
	public void MapTabOpensLevelsAndReachesAndroidSide() {
		Run("wait 3", "click Play");
		Assert.Contains("state: LEVEL", Run("click Map3"));
		// Map3 gives index 3, while Level2 below gives curSelectLevel 1, so the level number is
		// one less than the button name.
		Assert.Equal(3, GameR.mapManager.curMapIndex);
		Run("click Back", "click Rank2", "click ACHV", "click Rate");
		string p = "Android com.example.ucpaysdk.PayManager.";
		Assert.Contains(p + "ShowLeaderboardsRequested\n" + p + "ShowAchievementsRequested\n" + p + "RateGame", output.ToString());
	}

	[Fact]
	public void LevelScreenPicksLevelAndLoadsMap() {
		Run("wait 3", "click Play", "click Map3", "click Level2");
		Assert.Equal(1, GangsterManagerS.curSelectLevel);
		Assert.Contains("Loading: ", Run("click Play"));
		Assert.Contains("LoadLevelAsync map3", output.ToString());
		Assert.NotNull(GameR.async);
		Assert.Equal("map3", Store.LScene);

		// After reload, clicking Map2 and Play with no level chosen gives level 0 and loads map2.
		Assert.Contains("state: MAP", Run("reload"));
		Run("click Map2", "click Play");
		Assert.Equal(0, GangsterManagerS.curSelectLevel);
		Assert.Contains("LoadLevelAsync map2", output.ToString());
	}

	[Fact]
	public void LevelScreenBackReturnsToMapTab() {
		Run("wait 3", "click Play", "click Map1");
		string screen = Run("click Back");
		Assert.Contains("state: MAP", screen);
		Assert.DoesNotContain("Level1", screen);
		Assert.Contains("state: MAP", Run("click Map1", "key Escape"));
	}

	[Fact]
	public void WeaponTabShowsSelectedWeapon() {
		string screen = Run("wait 3", "click Play", "click Weapon", "click LW2");
		// The panel lists all four weapon labels, then the selected one. Locked LW4 ends the list
		// with UnlockButton, and equipped LW1 ends it with BuyClipsButton.
		Assert.Contains("Label: AK47\nLabel: M4A1\nLabel: AWP\nLabel: M249\nName: M4A1\nForce: 33\nFireRate: 0.09\nReload: 2.2S\nClips: 3\nCapacity: 30\nPrice: 2000\nClipPrice: 125\n", screen);
		Assert.EndsWith("LW4 UnlockButton\n", screen);
		Assert.Equal("m4a1", Store.storeScript.selectedWp.spriteName);
		Assert.Equal("LW2", Store.storeScript.selectWpBg.parent.gameObject.name);
		screen = Run("click LW1");
		Assert.Contains("Equip: Equipped\nClipPrice: 100\n", screen);
		Assert.EndsWith("LW4 BuyClipsButton\n", screen);
	}

	[Fact]
	public void UnlockButtonBuysAndEquipsWhenCoinsPay() {
		// 3000 coins don't pay for LW4, so nothing changes. LW2 costs 2000, leaving 1000, and is
		// equipped at once.
		string screen = Run("wait 3", "click Play", "click Weapon", "click LW4", "click UnlockButton");
		Assert.Contains("Coins: 3000", screen);
		Assert.False(GameR.weaponManager.GetWeapon(3).active);
		screen = Run("click LW2", "click UnlockButton");
		Assert.Contains("Coins: 1000", screen);
		Assert.Contains("Equip: Equipped", screen);
		Assert.True(GameR.weaponManager.CheckCurGunEquiped(1));
	}

	[Fact]
	public void EquipButtonEquipsUnlockedWeapon() {
		// Weapon 2 is marked active directly, so EquipButton can apply without buying it.
		GameR.weaponManager.GetWeapon(2).active = true;
		string screen = Run("wait 3", "click Play", "click Weapon", "click LW3", "click EquipButton");
		Assert.Contains("Equip: Equipped", screen);
		Assert.True(GameR.weaponManager.CheckCurGunEquiped(2));
		Assert.Contains("Sound equip", output.ToString());
	}

	[Fact]
	public void BuyClipsBuysFiveOrWhatCoinsPay() {
		// A clip price of 100 buys five clips at 20 each, taking clips from 5 to 10. With 50
		// coins, two clips cost 40, leaving 10 coins and 12 clips.
		Assert.Contains("Coins: 2900\nMedical: 0\nLabel", Run("wait 3", "click Play", "click Weapon", "click BuyClipsButton"));
		Assert.Equal(10, GameR.weaponManager.GetWeapon(0).clips);
		Assert.Contains("Sound buyBullet", output.ToString());
		PlayerRManager.player.coins = 50;
		Assert.Contains("Coins: 10\n", Run("click BuyClipsButton"));
		Assert.Equal(12, GameR.weaponManager.GetWeapon(0).clips);

		Run("click LW2");
		// LW2 clips cost 125 for five, or 25 each, so 10 coins buy none. The response is called
		// directly with btnname set, and the cantBuyBullet message clears after three seconds.
		BtnClick.btnname = "BuyClipsButton";
		Store.storeScript.WeaponBtnResponse();
		Assert.Contains("Message: " + GameStringR.cantBuyBullet, game.Screen());
		Assert.Equal(3, GameR.weaponManager.GetWeapon(1).clips);
		Assert.DoesNotContain("Message", Run("wait 3"));
	}

	[Fact]
	public void ShopBuyTakesWhatCoinsPayUpToCount() {
		PlayerRManager.player.coins = 250;
		// 250 coins at 100 each buy 2 of the 5 asked for, leaving 50. Then 1 at 100 buys nothing.
		Assert.Equal(2, Shop.Buy(5, 100));
		Assert.Equal(50, PlayerRManager.player.coins);
		Assert.Equal(0, Shop.Buy(1, 100));
		Assert.Equal(50, PlayerRManager.player.coins);
	}

	[Fact]
	public void DefenseTabCountsBuysAndUpgrades() {
		// Reduce never goes below 1, and the price is 50 per kit. BuyM with a count of 2 costs
		// 100. At 60 coins only one kit is affordable, leaving 10.
		Assert.Contains("MedicalCount: 1\nMedicalPrice: 50\nDefensePoint: 防御:1\n", Run("wait 3", "click Play", "click Defense", "click Reduce"));
		Assert.Contains("MedicalCount: 3\nMedicalPrice: 150\n", Run("click Add", "click Add"));
		Assert.Contains("MedicalCount: 2\nMedicalPrice: 100\n", Run("click Reduce"));
		Assert.Contains("Coins: 2900\nMedical: 2\n", Run("click BuyM"));
		PlayerRManager.player.coins = 60;
		Assert.Contains("Coins: 10\nMedical: 3\n", Run("click BuyM"));

		PlayerRManager.player.coins = 1000;
		// The upgrade from level 1 costs 400, taking 1000 to 600, and the next costs 600. The
		// third click is unaffordable at 0 coins, so deflevel stops at 3.
		string screen = Run("click Upgrade");
		Assert.Contains("Coins: 600\n", screen);
		Assert.Contains("DefensePoint: 防御:2\nUpgradeCost: 升级防御 3\r\n需要 600 金币.", screen);
		Assert.Contains("Coins: 0\n", Run("click Upgrade", "click Upgrade"));
		Assert.Equal(3, PlayerRManager.player.deflevel);
	}

	[Fact]
	public void SettingsSlidersSetValues() {
		Run("wait 3", "click Set");
		// A sensitivity of 1 shows the slider at 0.4. Sliding to 0.6 gives 1.40, and a
		// smooth-speed slider of 0.9 gives 2.00.
		Assert.Equal(0.4f, Store.storeScript.sensitivity.value, 4);
		Assert.Contains("SensitivityValue: 1.40\n", Run("slide Sensitivity 0.6"));
		Assert.Equal(1.4f, GameR.sensitivityValue, 4);
		Assert.Contains("SmoothSpeedValue: 2.00\n", Run("slide SmoothSpeed 0.9"));
		Assert.Equal(2f, GameR.smoothSpeed, 4);
	}
}
