/*
 * Runs the store screen and its five tabs: map, weapon, shop, defense and set. ShowStore sets
 * GameR's game state, hides every tab, refreshes the medical and coin labels and then activates
 * the requested tab. Update turns Escape into a "Back" or "Exit" button name based on that state.
 * Button handlers read the shared BtnClick.btnname string, spend coins through Shop.Buy, whose
 * positive result they treat as success or a bought quantity, and then redraw the tab. From the
 * level screen, Play loads the scene "map" plus the map index asynchronously.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;

public class Store : MonoBehaviour {
    public UILabel labelName;
	/// <summary>
	/// Static handle set in Awake; Menu and others reach the store through it.
	/// </summary>
	public static Store storeScript;

	public GameObject storeObj;

	public GameObject map;
	public GameObject weapon;
	public GameObject shop;
	public GameObject defense;
	public GameObject set;
	
	public UILabel medical;
	public UILabel coins;


	public GameObject loading;

	public UILabel[] rankScores;


	/// <summary>
	/// Overwritten in loadScene before each load, so it holds the name of the last scene requested.
	/// </summary>
	public static string LScene = "map";

	void Awake () {
		storeScript = this;
	}

	#region Update
	void Update() {

		// Escape writes a button name and calls the same handler a click would, so back navigation
		// takes the click paths.
		if(Input.GetKeyUp(KeyCode.Escape)) {

			switch(GameR.gameState) {
			case GameState.SHOP:
			case GameState.SET:
            case GameState.MAP:
			case GameState.WEAPON:
            case GameState.DEFENSE:
                    BtnClick.btnname = "Back";
                    StoreBtnResponse();
                break;

			case GameState.LEVEL:
				BtnClick.btnname = "Back";
				LevelS.levelScript.LevelBtnResponse();
				break;
			
			// On the menu, Escape becomes Exit, which ends in the native exit call.
			case GameState.MENU:
				BtnClick.btnname = "Exit";
				Menu.menuScript.MenuBtnResponse();
				break;
			
			default:
				break;
			}
		}
		
	}
	#endregion
	#region UpdateState
	public void UpdateStore() {
			// Concatenating with string.Empty turns the numbers into label text.
			medical.text = string.Empty + GameR.propManager.getMedical().getCount();
			coins.text = string.Empty + PlayerRManager.player.coins;
	}
	#endregion

	#region ShowStore
	/// <summary>
	/// With bShow false, both store and tabs are hidden, and the menu comes back only when
	/// gameState is MENU; any other state leaves both hidden.
	/// </summary>
	public void ShowStore(bool bShow, GameState gameState) {
		if(bShow) {
                // The state is set first, so Update routes Escape for the tab being shown.
                GameR.SetGameState(gameState);
            map.SetActive(false);
            weapon.SetActive(false);
            shop.SetActive(false);
            defense.SetActive(false);
            set.SetActive(false);

				UpdateStore();
            
				// SHOP and SET have their own cases, and MAP, WEAPON and DEFENSE go through
				// default. MENU or LEVEL shows no tab and leaves labelName unchanged, yet storeObj
				// is still activated.
				switch(gameState) {
					case GameState.SHOP:
						ShowShop(true);
						labelName.text = "Shop";
						break;
                default:
                    if (gameState == GameState.MAP)
                    {
                        ShowMap(true);
                        labelName.text = "Map";
                    }
                    else if(gameState == GameState.WEAPON)
                       {
                        ShowWeapon(true);
                        labelName.text = "Weapon";
                       }
                    else if (gameState == GameState.DEFENSE)
                        {
                        ShowDefense(true);
                         labelName.text = "Defense";
                        }
						
						
						break;
					case GameState.SET:
						ShowSet(true);
						labelName.text = "Set";
						break;

					
				}
			
			storeObj.SetActive(true);
		}
		else {
            map.SetActive(false);
            weapon.SetActive(false);
            shop.SetActive(false);
            defense.SetActive(false);
            set.SetActive(false);
            
            storeObj.SetActive(false);
            if(gameState == GameState.MENU)
            {
               
                Menu.menuScript.ShowMenu(true);
            }
		}
	}
	#endregion
	
	#region StoreBtnResponse
	/// <summary>
	/// Returns true only for the five tab switches. Other names return false, Play from LEVEL and
	/// ACHV included, as they break to the final return.
	/// </summary>
	public bool StoreBtnResponse() {
        switch (BtnClick.btnname)
        {
            case "TabMap":
                ShowStore(true, GameState.MAP);
                return true;
            case "Weapon":
                ShowStore(true, GameState.WEAPON);
                return true;
            case "Shop":
                ShowStore(true, GameState.SHOP);
                return true;
            case "Defense":
                ShowStore(true, GameState.DEFENSE);
                return true;
            case "Set":
                ShowStore(true, GameState.SET);
                return true;
            case "Play":
                // Outside LEVEL state, Play opens level selection; in LEVEL state it loads the map
                // scene.
                if (GameR.gameState != GameState.LEVEL)
                {
                    LevelS.levelScript.ShowLevelS(true);
                    return false;
                }
                else
                {
                    // -1 means no level was chosen, so the current map's stored level is used. The
                    // index is shifted down by one: a "Map1" button sets curMapIndex to 1, which
                    // loads scene "map1" and queries level index 0.
                    if (GangsterManagerS.curSelectLevel == -1)
                    {
                        GangsterManagerS.curSelectLevel = GameR.modeManager.getSniperModeLevel(GameR.mapManager.curMapIndex - 1);
                    }

                    ShowLoading();
                    
                }
                break;
            case "Back":
                ShowStore(false, GameState.MENU);
                return false;
            case "Rate":
                GameManager.RateGame();
                return false;
            case "Task":
                    return false;
            case "ACHV":
                int curLevel = 0;
                for (int i = 0; i < 4; i++)
                {
                    int l = GameR.modeManager.getSniperModeLevel(i);
                    if (curLevel < l)
                    {
                        curLevel = l;
                    }
                }
                // Only the achievements display comes out of this case.
                GameManager.ShowAchievementsRequested();
                break;
            case "FreeCoins":
                AdsManager.GetFreeCoins();
	            return false;

        }

        return false;
	}
	#endregion
	#region Loading
	/// <summary>
	/// The loading overlay is turned on before the asynchronous load starts.
	/// </summary>
	private void ShowLoading() {
			loading.SetActive(true);
			StartCoroutine(loadScene());
	}
	IEnumerator loadScene() {

		LScene = "map" + GameR.mapManager.curMapIndex;
		
		// The operation is both stored in GameR.async and yielded on, so this coroutine resumes
		// once loading completes.
		GameR.async = Application.LoadLevelAsync(LScene);
		yield return GameR.async;
	}
	#endregion


	#region Map
	public void ShowMap(bool bShow) {
		if(bShow) {
			// Needs at least four rank labels; indices 0 to 3 are the same map indices queried
			// here.
			rankScores[0].text = string.Empty + GameR.modeManager.getSniperModeLevel(0);
			rankScores[1].text = string.Empty + GameR.modeManager.getSniperModeLevel(1);
			rankScores[2].text = string.Empty + GameR.modeManager.getSniperModeLevel(2);
			rankScores[3].text = string.Empty + GameR.modeManager.getSniperModeLevel(3);


			map.SetActive(true);
		}
		else {
			map.SetActive(false);
		}
	}

	public void MapBtnResponse() {

		if(BtnClick.btnname.StartsWith("Map")) {
			// "Map3" gives 3; a suffix that is not a number makes int.Parse throw.
			int m = int.Parse(BtnClick.btnname.Replace("Map", string.Empty));
			GameR.mapManager.SetCurMapIndex(m);
			
			LevelS.levelScript.ShowLevelS(true);
		}
        else if (BtnClick.btnname.StartsWith("Rank"))
        {
            // Any button name that starts with "Rank" opens the leaderboards.
            GameManager.ShowLeaderboardsRequested();
        }
	}
	#endregion

	#region Weapon

	public Transform[] wps;

	public UILabel force;
	public UILabel frate;
	public UILabel reload;
	public UILabel clips;
	public UILabel capacity;

	public UILabel wpName;
	public UILabel wpPrice;
	public UILabel clipPrice;
	
	public GameObject equipBtn;
	public GameObject equip;
	public GameObject buyClips;

	public UISprite selectedWp;

	public UILabel medicalCount;
	public UILabel medicalPrice;
	public UILabel defensePoint;

	public UILabel inputCoins;

	public UILabel updateToNeed;

	public GameObject watchAds;

	public UISlider sensitivity;
	public UILabel sensitivityV;
	public UISlider smoothSpeedSlider;
	public UILabel smoothSpeedLabel;

	/// <summary>
	/// Zero-based index of the selected weapon; the LW buttons number from one.
	/// </summary>
	int curSWp = 0;

	public Transform selectWpBg;

	public GameObject topObj;
	public GameObject ACHVObj;
	public GameObject weaObj;
	public GameObject shopObj;
	public GameObject mapObj;
	public GameObject setObj;
	public GameObject playObj;

	public void ShowWeapon(bool bShow) {


		if(bShow) {

			// Each slot shows the name of weapon i, and the selection background is moved under
			// the selected slot and centred on it.
			for(int i=0; i<wps.Length; ++i) {
				wps[i].transform.FindChild("Label").GetComponent<UILabel>().text = GameR.weaponManager.GetWeapon(i).name;
				if(i == curSWp) {
					selectWpBg.SetParent(wps[i].transform);
					selectWpBg.localPosition = Vector3.zero;

				}
			}

			WeaponR wp = GameR.weaponManager.GetWeapon(curSWp);
			
			selectedWp.spriteName = wp.spriteName;
			
			force.text = string.Empty + wp.attackPower;
			frate.text = string.Empty + wp.FRATES;
			reload.text = string.Empty + wp.RELOAD  + "S";
			clips.text = string.Empty + wp.clips;
			capacity.text = string.Empty + wp.bulletsPerClip;
			
			wpName.text = wp.name;
			wpPrice.text = string.Empty + wp.price;
			
			// Shows the price of five clips, the same quantity BuyClipsButton passes to Shop.Buy.
			clipPrice.text = string.Empty + 5 * wp.clipPrice;
			
			if(GameR.weaponManager.CheckCurGunEquiped(curSWp)) {
				equip.SetActive(true);
				equipBtn.SetActive(false);
			}
			else {
				
				equip.SetActive(false);
				equipBtn.SetActive(true);
			}

			// A locked weapon shows its price and hides the equip and buy-clips buttons, so
			// equipBtn ends hidden whatever the equip check above set.
			bool unlock = GameR.weaponManager.GetWeapon(curSWp).active;
			if(unlock) {

				wpPrice.transform.parent.gameObject.SetActive(false);
				
				buyClips.SetActive(true);
			}
			else {
				wpPrice.transform.parent.gameObject.SetActive(true);
				
				
				equipBtn.SetActive(false);
				buyClips.SetActive(false);
			}
			
			weapon.SetActive(true);
		}
		else {
			weapon.SetActive(false);
		}
	}

	public GameObject weaponLeftObj;
	public GameObject weaponRightObj;


	public void WeaponBtnResponse() {
		
		if(BtnClick.btnname.StartsWith("LW")) {	
			// "LW3" selects curSWp 2.
			int n=int.Parse(BtnClick.btnname.Replace("LW", string.Empty));
			curSWp = n - 1;
			Debug.Log(curSWp);
			
			ShowWeapon(true);
					
		}
		else if("UnlockButton".Equals(BtnClick.btnname)) {
			WeaponR wp = GameR.weaponManager.GetWeapon(curSWp);
				
			// A positive result means the coins were spent; the weapon is then unlocked, equipped
			// and redrawn. UpdateStore refreshes the coin label even when buying failed.
			if(Shop.Buy(1, wp.price) > 0) {
				wp.setActive(true, false);

				GameR.weaponManager.EquipeGun(curSWp);
			
				ShowWeapon(true);
				
			
			}
			UpdateStore();
			
		}
		else if("EquipButton".Equals(BtnClick.btnname)) {
			GameR.weaponManager.EquipeGun(curSWp);
			ShowWeapon(true);
			GameSoundResR.gameSoundRes.PlayEquip();
		}
		else if("BuyClipsButton".Equals(BtnClick.btnname)) {
			WeaponR wp = GameR.weaponManager.GetWeapon(curSWp);
			if(!wp.active) {
				ShowMessage.msg.showMsg(GameStringR.cantBuyBullet);
				return;
			}
			// The positive result t is added to clips as the number bought; the tab redraws only
			// when something was bought.
			int t = Shop.Buy(5, wp.getClipPrice());
			if(t > 0) {
				wp.setClips( wp.clips + t , false);
				
				GameR.gameSoundRes.PlayBuyBullet();
				
				ShowWeapon(true);
			}
			
			UpdateStore();
		}
		
	}
	#endregion



	#region Shop
	public void ShowShop(bool bShow) {
		if(bShow) {
			shop.SetActive(true);
		}
		else {
			shop.SetActive(false);
		}
	}

	public void ShopBtnResponse() {
        if ("CoinsButton".Equals(BtnClick.btnname))
        {
            AdsManager.GetFreeCoins();
        }
        else if ("WatchAdButton".Equals(BtnClick.btnname))
        {
            AdsManager.GetFreeCoins();
        }
		
	}
	#endregion


	#region Defense
	public void ShowDefense(bool bShow) {
		if(bShow) {
			// Price equals the quantity in the count label times the unit price, so 3 at 100 gives
			// 300; the label text itself holds the quantity.
			medicalPrice.text = string.Empty + (int.Parse(medicalCount.text) * GameR.propManager.getMedical().price);
			// Shows the current defence level; the next label shows the next level and the coins
			// needshCoinsUpgrade returns for deflevel + 1.
			defensePoint.text = "防御:" + PlayerRManager.player.deflevel;

			updateToNeed.text = "升级防御 " + (PlayerRManager.player.deflevel + 1) + "\r\n需要 " + NumericalZombieModeManager.needCoinsUpgrade(PlayerRManager.player.deflevel + 1) + " 金币.";


			defense.SetActive(true);
		}
		else {
			defense.SetActive(false);
		}
	}

	public void DefenseBtnResponse() {
		switch(BtnClick.btnname) {
		case "Add":
			// The quantity lives only in the label text and is parsed back on every change.
			medicalCount.text = string.Empty + (int.Parse(medicalCount.text) + 1);
			ShowDefense(true);
			break;
			
		case "Reduce":
			int mc = int.Parse(medicalCount.text);
			// Reduce stops at 1, so the quantity never falls below 1.
			if(mc <= 1)
				break;
			medicalCount.text = string.Empty + (mc - 1);
			ShowDefense(true);
			break;
			
		case "BuyM":
			PropR p = GameR.propManager.getMedical();
			// Buys the quantity in the label; the positive result ms is added to the medical
			// count.
			int ms = Shop.Buy(int.Parse(medicalCount.text), p.price);
			if(ms > 0) {
				p.setCount(p.count + ms, false);
				
				ShowDefense(true);
				UpdateStore();
			}
			break;

		case "Upgrade":
			// The next level's cost; deflevel rises only when Shop.Buy succeeds.
			int needCoins = NumericalZombieModeManager.needCoinsUpgrade(PlayerRManager.player.deflevel + 1);
			if(Shop.Buy(1, needCoins) > 0) {
				PlayerRManager.player.setDefLevel(PlayerRManager.player.deflevel + 1);
				
				
				ShowDefense(true);
				UpdateStore();
			}
			break;
		}
	}
	#endregion




	#region Set

	public void ShowSet(bool bShow) {
		if(bShow) {
			// Slider position equals value × 0.5 − 0.1, the inverse of OnSSliderChange. A
			// sensitivity of 1.0 gives 0.4, and positions 0 and 1 map back to 0.2 and 2.2.
			sensitivity.value = GameR.sensitivityValue * 0.5f - 0.1f;
			sensitivityV.text = string.Empty + GameR.sensitivityValue;

            smoothSpeedSlider.value = GameR.smoothSpeed *0.5f-0.1f;
			smoothSpeedLabel.text = string.Empty + GameR.smoothSpeed;

			set.SetActive(true);
		}
		else {
			set.SetActive(false);
		}
	}

	public void SetBtnResponse() {
	}

	
	public void OnSSliderChange() {
		
		GameR.sensitivityValue =(sensitivity.value + 0.1f) * 2.0f;
		// Two decimals here, while ShowSet prints the value with default formatting.
		sensitivityV.text = GameR.sensitivityValue.ToString("0.00");
	}
	
	public void OnSSliderChange2() {
        // Same mapping as sensitivity: slider position 0.4 gives a smooth speed of 1.0.
        GameR.smoothSpeed = (smoothSpeedSlider.value + 0.1f) * 2.0f;
		smoothSpeedLabel.text = GameR.smoothSpeed.ToString("0.00");
	}
	#endregion
}
