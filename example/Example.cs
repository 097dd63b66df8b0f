/*
 * Reads commands from standard input and answers each with a text snapshot of the screen. Load
 * adds every script to one Root object, so each Awake runs at once. It then builds the panels as
 * children, wires buttons and sliders into responses, and fills some private fields by reflection.
 * Do applies one command, steps the engine a frame, and returns Screen's text; Find and Screen
 * walk only active objects.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The host, in Unity's place: builds the scene, runs frames, and reads commands (click, key,
/// slide, wait, reload) from standard input, printing the screen after each.
/// </summary>
public class Example {
	/// <summary>
	/// Game seconds per engine step; every command advances time in steps of this size.
	/// </summary>
	const float frame = 0.02f;

	public GameObject root;

	// Each button and slider, with the response method that the scene wires it to.
	Dictionary<GameObject, Action> responses;

	static void Main() {
		Example game = new Example();
		Console.WriteLine(game.Screen());
		string line;
		while((line = Console.ReadLine()) != null) {
			Console.WriteLine(game.Do(line));
		}
	}

	public Example() {
		Load();
	}

	/// <summary>
	/// Loads the scene: drops every object and builds it anew; statics are kept.
	/// </summary>
	void Load() {
		// Clearing first stops the old scene's Update calls and coroutines, such as a pending
		// two-second message hide, from running against the new objects.
		Engine.Clear();
		responses = new Dictionary<GameObject, Action>();
		root = new GameObject("Root");
		// AddComponent calls Awake at once, so scripts such as LevelS, Loading and Exit point
		// their static instance at this scene's component as each line runs.
		Menu menu = root.AddComponent<Menu>();
		Store store = root.AddComponent<Store>();
		LevelS level = root.AddComponent<LevelS>();
		Loading loading = root.AddComponent<Loading>();
		Exit exit = root.AddComponent<Exit>();
		root.AddComponent<UIManager>();
		ShowMessage message = root.AddComponent<ShowMessage>();
		GameSoundResR sound = root.AddComponent<GameSoundResR>();
		sound.audioSource = root.AddComponent<AudioSource>();
		sound.equip = new AudioClip { name = "equip" };
		sound.buyBullet = new AudioClip { name = "buyBullet" };

		menu.menuObj = Node("Menu", root);
		Transform top = Node("TopObj", menu.menuObj).transform;
		Button("Exit", top.gameObject, menu.MenuBtnResponse);
		// TopObj and gameObj1 are private fields of Menu; if a name matches no field, GetField
		// gives null and SetValue throws.
		Serialize(menu, "TopObj", top);
		Serialize(menu, "gameObj1", Node("gameObj1", menu.menuObj).transform);
		string[] menuButtons = { "More", "FreeCoins", "Rate", "Set", "Play", "Share" };
		foreach(string name in menuButtons) {
			// Field names come from button names with the first letter lowered, so Play fills
			// playObj and FreeCoins fills freeCoinsObj.
			Serialize(menu, char.ToLower(name[0]) + name.Substring(1) + "Obj", Button(name, menu.menuObj, menu.MenuBtnResponse).transform);
		}

		store.storeObj = Node("Store", root);
		store.labelName = Label("Title", store.storeObj, "");
		store.coins = Label("Coins", store.storeObj, "");
		store.medical = Label("Medical", store.storeObj, "");
		string[] topBar = { "TabMap", "Weapon", "Shop", "Defense", "Set", "Play", "Back", "Rate", "ACHV" };
		foreach(string name in topBar) {
			Button(name, store.storeObj, () => store.StoreBtnResponse());
		}

		store.map = Node("MapTab", store.storeObj);
		store.rankScores = new UILabel[4];
		// Numbers run 1 to 4 while arrays start at 0, so Score1 lands in rankScores[0].
		for(int i = 1; i <= 4; ++i) {
			Button("Map" + i, store.map, store.MapBtnResponse);
			Button("Rank" + i, store.map, store.MapBtnResponse);
			store.rankScores[i - 1] = Label("Score" + i, store.map, "");
		}

		store.weapon = Node("WeaponTab", store.storeObj);
		store.wps = new Transform[4];
		for(int i = 1; i <= 4; ++i) {
			store.wps[i - 1] = Button("LW" + i, store.weapon, store.WeaponBtnResponse).transform;
			Label("Label", store.wps[i - 1].gameObject, "");
		}
		store.selectWpBg = Node("SelectFrame", store.weapon).transform;
		store.selectedWp = Node("WeaponSprite", store.weapon).AddComponent<UISprite>();
		store.wpName = Label("Name", store.weapon, "");
		store.force = Label("Force", store.weapon, "");
		store.frate = Label("FireRate", store.weapon, "");
		store.reload = Label("Reload", store.weapon, "");
		store.clips = Label("Clips", store.weapon, "");
		store.capacity = Label("Capacity", store.weapon, "");
		GameObject pricePanel = Node("PricePanel", store.weapon);
		store.wpPrice = Label("Price", pricePanel, "");
		Button("UnlockButton", pricePanel, store.WeaponBtnResponse);
		store.equipBtn = Button("EquipButton", store.weapon, store.WeaponBtnResponse);
		store.equip = Label("Equip", store.weapon, "Equipped").gameObject;
		store.clipPrice = Label("ClipPrice", store.weapon, "");
		store.buyClips = Button("BuyClipsButton", store.weapon, store.WeaponBtnResponse);

		store.shop = Node("ShopTab", store.storeObj);
		Button("CoinsButton", store.shop, store.ShopBtnResponse);
		Button("WatchAdButton", store.shop, store.ShopBtnResponse);

		store.defense = Node("DefenseTab", store.storeObj);
		store.medicalCount = Label("MedicalCount", store.defense, "1");
		store.medicalPrice = Label("MedicalPrice", store.defense, "");
		store.defensePoint = Label("DefensePoint", store.defense, "");
		store.updateToNeed = Label("UpgradeCost", store.defense, "");
		string[] defenseButtons = { "Add", "Reduce", "BuyM", "Upgrade" };
		foreach(string name in defenseButtons) {
			Button(name, store.defense, store.DefenseBtnResponse);
		}

		store.set = Node("SetTab", store.storeObj);
		store.sensitivity = Slider("Sensitivity", store.set, store.OnSSliderChange);
		store.sensitivityV = Label("SensitivityValue", store.set, "");
		store.smoothSpeedSlider = Slider("SmoothSpeed", store.set, store.OnSSliderChange2);
		store.smoothSpeedLabel = Label("SmoothSpeedValue", store.set, "");

		level.levelObj = Node("LevelScreen", root);
		Button("Back", level.levelObj, level.LevelBtnResponse);
		for(int i = 1; i <= 5; ++i) {
			Button("Level" + i, level.levelObj, level.LevelBtnResponse);
		}

		loading.loadObj = store.loading = Label("Loading", root, "Loading...").gameObject;
		exit.exitObj = Label("ExitPanel", root, "Exit?").gameObject;
		message.label = Label("Message", root, "");

		// Panels that the scene hides at first.
		GameObject[] hidden = { menu.menuObj, store.storeObj, store.map, store.weapon, store.shop, store.defense, store.set,
			level.levelObj, loading.loadObj, exit.exitObj, message.label.gameObject };
		// Start methods run in the Step below, not here, so they find these panels already hidden
		// and only Root active.
		foreach(GameObject o in hidden) {
			o.SetActive(false);
		}
		Engine.Step(frame);
	}

	GameObject Node(string name, GameObject parent) {
		GameObject o = new GameObject(name);
		o.transform.SetParent(parent.transform);
		return o;
	}

	UILabel Label(string name, GameObject parent, string text) {
		UILabel label = Node(name, parent).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	/// <summary>
	/// BtnClick lets SendMessage record the clicked name. Names repeat across panels, as Play, Set
	/// and Back do, so responses is keyed by object, not name.
	/// </summary>
	GameObject Button(string name, GameObject parent, Action response) {
		GameObject o = Node(name, parent);
		o.AddComponent<BtnClick>();
		responses[o] = response;
		return o;
	}

	UISlider Slider(string name, GameObject parent, Action response) {
		GameObject o = Node(name, parent);
		responses[o] = response;
		return o.AddComponent<UISlider>();
	}

	// Sets a private [SerializeField] field, as Unity's scene loader does.
	static void Serialize(object target, string field, object value) {
		// Only non-public instance fields are searched, so this cannot set a public field.
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
	}

	/// <summary>
	/// Runs one command, then a frame, and gives the screen, or a one-line answer to a mistake.
	/// </summary>
	public string Do(string line) {
		// Empty entries are dropped, so extra spaces are harmless; unread trailing words are
		// ignored and a blank line gets the usage text.
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string arg = words.Length > 1 ? words[1] : "";
		float number = 0;
		switch(words.Length > 0 ? words[0] : "") {
		case "click":
			GameObject button = Find(arg);
			if(button == null || button.GetComponent<BtnClick>() == null) {
				return "no visible button " + arg;
			}
			// OnClick must reach BtnClick before the response runs, since responses read
			// BtnClick.btnname to learn which button was pressed.
			button.SendMessage("OnClick");
			responses[button]();
			break;
		case "key":
			KeyCode key;
			if(!Enum.TryParse(arg, out key)) {
				return "no key " + arg;
			}
			// The key counts as pressed only during this one frame, since Step clears keys at its
			// end; returning here skips the extra frame below.
			Engine.Step(frame, key);
			return Screen();
		case "slide":
			GameObject slider = Find(arg);
			if(slider == null || slider.GetComponent<UISlider>() == null
			   || words.Length < 3 || !float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out number)) {
				return "usage: slide SLIDER VALUE, with a visible slider";
			}
			// The value is stored before the response runs, so the response reads the new one.
			slider.GetComponent<UISlider>().value = number;
			responses[slider]();
			break;
		case "wait":
			if(!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out number)) {
				return "usage: wait SECONDS";
			}
			// The loop starts one frame in because Do steps once more after the switch, so the
			// total is about SECONDS divided by frame; zero or a negative value still gives that
			// one frame.
			for(float t = frame; t < number; t += frame) {
				Engine.Step(frame);
			}
			break;
		case "reload":
			// Load ends with its own frame, so this returns without the step below.
			Load();
			return Screen();
		default:
			return "commands: click NAME, key A|Escape, slide NAME VALUE, wait SECONDS, reload";
		}
		Engine.Step(frame);
		return Screen();
	}

	/// <summary>
	/// The visible object of that name drawn last (later in the hierarchy draws on top).
	/// </summary>
	GameObject Find(string name) {
		// Visible lists objects in drawing order, so FindLast picks the topmost match; with menu
		// and store both shown, the store's Set wins because the store was built after the menu.
		return Visible(root.transform, new List<GameObject>()).FindLast(o => o.name == name && responses.ContainsKey(o));
	}

	/// <summary>
	/// Walks depth-first, parent before children; an inactive object hides its whole subtree even
	/// when its children are themselves active.
	/// </summary>
	List<GameObject> Visible(Transform t, List<GameObject> list) {
		if(t.gameObject.activeSelf) {
			list.Add(t.gameObject);
			foreach(Transform child in t) {
				Visible(child, list);
			}
		}
		return list;
	}

	/// <summary>
	/// The game state, each visible label as "name: text", and the visible buttons.
	/// </summary>
	public string Screen() {
		string screen = "state: " + GameR.gameState + "\n";
		List<string> buttons = new List<string>();
		foreach(GameObject o in Visible(root.transform, new List<GameObject>())) {
			UILabel label = o.GetComponent<UILabel>();
			if(label != null) {
				screen += o.name + ": " + label.text + "\n";
			}
			if(responses.ContainsKey(o)) {
				buttons.Add(o.name);
			}
		}
		return screen + "buttons: " + string.Join(" ", buttons) + "\n";
	}
}
