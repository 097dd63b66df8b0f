/*
 * Runs the main menu and routes its button clicks. Start uses the static bStarted flag, which
 * outlives scene reloads, to choose a path. The first start of a run shows the loading screen, and
 * later starts go straight to the map tab of the store. Each click handler reads the shared
 * BtnClick.btnname string and hands off to Store, ads, rating, sharing or a native exit call. The
 * show and hide animations first wait until every UIManager panel flag reports complete. They then
 * start Move coroutines 0.05 s apart, and the object that moves last sets UIManager.menuComplete.
 */
using UnityEngine;
using System.Collections;

public class Menu : MonoBehaviour {
	/// <summary>
	/// Static handle set in Awake so Store and other scripts can call this menu without a lookup;
	/// it holds whichever Menu woke last.
	/// </summary>
	public static Menu menuScript;

	public GameObject menuObj;


	 /// <summary>
	 /// Static, so it keeps its value when the scene reloads; it is false only for the first Start
	 /// of a run.
	 /// </summary>
	 static public bool bStarted = false;



	[SerializeField]
	private Transform gameObj1;
	[SerializeField]
	private Transform moreObj;
	[SerializeField]
	private Transform freeCoinsObj;
	[SerializeField]
	private Transform rateObj;
	[SerializeField]
	private Transform setObj;
	[SerializeField]
	private Transform playObj;
	[SerializeField]
	private Transform shareObj;
	[SerializeField]
	private Transform TopObj;

	void Awake() {
		menuScript = this;
		
	}

	void Start () {

		GameR.SetGameState(GameState.MENU);

		if(bStarted) {

            ShowMenu(false);
            Store.storeScript.ShowStore(true, GameState.MAP);
		}
		else {
			ShowMenu( false);
			Loading.loadScript.ShowLoading(true);
		}


		// Set after the branch, so only the very first Start takes the loading path.
		bStarted = true;
	}
	
	void Update() {
		// Pressing A replays the slide-in animation.
		if(Input.GetKeyDown(KeyCode.A)) {
			PlayShowAnimation();
		}
	
	}

    public void ShowMenu(bool bShow) {
		if(bShow) {
			GameR.SetGameState(GameState.MENU);

			menuObj.SetActive(true);
		}
		else {
			menuObj.SetActive(false);
		}
	}

	/// <summary>
	/// Dispatches on the name the clicked button wrote into BtnClick.btnname; an unknown name hits
	/// default and does nothing.
	/// </summary>
	public void MenuBtnResponse() {
		switch(BtnClick.btnname) {
        case "Play":
            ShowMenu(false);
            Store.storeScript.ShowStore(true, GameState.MAP);
            break;
        case "Rate":
            GameManager.RateGame();
            break;
        case "Share":
            GameManager.ShareOther();
            break;
        case "Set":
            ShowMenu(false);
            Store.storeScript.ShowStore(true, GameState.SET);
            break;
        case "Exit":
            ShowExit();      
            break;
        case "More":
            // The More panel opens only through the callback handed to the full-screen ad call.
            AdsManager.ShowFullAds(ShowMore);
            break;
        case "FreeCoins":
            AdsManager.GetFreeCoins();
            break;
        default:
			break;
		}
	}
    void ShowExit()
    {
        // Reaches Java through AndroidJavaClass and calls its static Exit method, a bridge that
        // exists only in Android players.
        AndroidJavaClass main = new AndroidJavaClass("com.example.ucpaysdk.PayManager");
        main.CallStatic("Exit");
    }
    void ShowMore()
    {
        Exit.exitScript.ShowExit(true,false);
    }

	/// <summary>
	/// The outer coroutine is hosted by UIManager.Instance, while the Move coroutines it starts are
	/// hosted by this Menu.
	/// </summary>
	public void PlayShowAnimation() {
		UIManager.Instance.StartCoroutine(ShowMenu());
	}

	public void PlayHideAnimation() {
		UIManager.Instance.StartCoroutine(HideMenu());
	}


	IEnumerator ShowMenu() {

		// Polls once a second until all six store panels report their own animations finished, so
		// the menu never moves while they do.
		while(!UIManager.Instance.storeComplete
		      || !UIManager.Instance.weaponComplete
		      || !UIManager.Instance.mapComplete
		      || !UIManager.Instance.setComplete
		      || !UIManager.Instance.defneseComplete
              || !UIManager.Instance.shopComplete
              ) {
            yield return new WaitForSeconds(1f);
		}

		// Activated before any Move starts, so the buttons are visible while they slide in.
		menuObj.SetActive(true);

		// Cleared here and set again by Move once shareObj arrives, so menuComplete stays false
		// while the slide-in is running.
		UIManager.Instance.menuComplete = false;

		// Each 0.05 s pause staggers one button; shareObj starts 0.35 s after activation, seven
		// pauses in all.
		yield return new WaitForSeconds(0.05f);
		StartCoroutine(Move(gameObj1.gameObject, new Vector3(-345f,131.8f,0)));

	
	
		yield return new WaitForSeconds(0.05f);
		StartCoroutine(Move(moreObj.gameObject, new Vector3(-340.4f,-161.5f,0)));

		yield return new WaitForSeconds(0.05f);
		StartCoroutine(Move(freeCoinsObj.gameObject, new Vector3(-347.6f,-113.8f,0)));

		yield return new WaitForSeconds(0.05f);
		StartCoroutine(Move(rateObj.gameObject, new Vector3(358.7f,-141.52f,0)));
	
		yield return new WaitForSeconds(0.05f);
		StartCoroutine(Move(setObj.gameObject, new Vector3(357.97f,-64.5f,0)));

	

		yield return new WaitForSeconds(0.05f);
		StartCoroutine(Move(playObj.gameObject, new Vector3(322.9f,210.9f,0)));

	
	
		yield return new WaitForSeconds(0.05f);
		StartCoroutine(Move(shareObj.gameObject, new Vector3(356.2f,0,0)));
	
	}

	IEnumerator HideMenu() {

		// Cleared before the wait, so menuComplete stays false for the whole hide, the polling
		// included.
		UIManager.Instance.menuComplete = false;

		while(!UIManager.Instance.storeComplete
		      || !UIManager.Instance.weaponComplete
		      || !UIManager.Instance.mapComplete
		      || !UIManager.Instance.setComplete
		      || !UIManager.Instance.defneseComplete
              || !UIManager.Instance.shopComplete
              ) {
            yield return new WaitForSeconds(1f);
		}

		yield return new WaitForSeconds(0.05f);
		StartCoroutine(Move(shareObj.gameObject, new Vector3(500,0,0)));
		
		yield return new WaitForSeconds(0.05f);
		StartCoroutine(Move(playObj.gameObject, new Vector3(500,210.9f,0)));
		
		yield return new WaitForSeconds(0.05f);
		StartCoroutine(Move(setObj.gameObject, new Vector3(500,-80,0)));
		
		yield return new WaitForSeconds(0.05f);
		StartCoroutine(Move(rateObj.gameObject, new Vector3(500,-80,0)));
		
		yield return new WaitForSeconds(0.05f);
		// These two targets are the same as in ShowMenu, so here these objects end where showing
		// puts them.
		StartCoroutine(Move(freeCoinsObj.gameObject, new Vector3(-347.6f,-113.8f,0)));
		
		yield return new WaitForSeconds(0.05f);
		StartCoroutine(Move(moreObj.gameObject, new Vector3(-340.4f,-161.5f,0)));
		
		yield return new WaitForSeconds(0.05f);
		// gameObj1 goes last with x = 500, the pair Move checks to finish the hide.
		StartCoroutine(Move(gameObj1.gameObject, new Vector3(500,131.8f,0)));
	}

	/// <summary>
	/// Lerps from the position captured at the start toward Pos, with TIME growing by three times
	/// the frame delta, so a slide takes about 1/3 s. At 60 fps that is 0.05 per frame, or 20
	/// frames. yield return 1f only waits one frame. Vector3.Lerp clamps t, so the final step,
	/// where TIME passes 1, lands exactly on Pos.
	/// </summary>
	IEnumerator Move(GameObject obj, Vector3 Pos) {
		float TIME = 0;
		Vector3 p = obj.transform.localPosition;
		while (TIME < 1)
		{
			yield return 1f;
			TIME += Time.deltaTime*3f;
			obj.transform.localPosition = Vector3.Lerp(p,Pos,TIME);
		}


		// gameObj1 moves last when hiding and shareObj last when showing, so their arrival marks the
		// end of the animation.
		if(Pos.x == 500 ? obj == gameObj1.gameObject : obj == shareObj.gameObject) {
			UIManager.Instance.menuComplete = true;

            if (Pos.x == 500)
            {
                // The whole menu is deactivated only once the hide has finished.
                menuObj.SetActive(false);
            }
		}
	}
}
