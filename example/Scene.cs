/*
 * Builds the scene the controller expects, assigns its public fields, and plays frames.
 * Scene.Build makes every page and widget that the controller looks up by name path. It hides what
 * the game hides at first: the camera, the pause button's renderer, the countdown label, the
 * reminder label and the two item offer buttons. Build has to run before UIControler.Start.
 * PlayFrame sets Time before each Update, so the controller reads the new frame's time.
 */
using UnityEngine;

// Does the host's part: builds the objects the controller looks up by name, as the scene holds
// them, wires its fields as the inspector would, and plays frames as the engine does.
public static class Scene {

	/// <summary>
	/// Each name becomes an item named "JueSe" + name + "Item", for example JueSeFangNuItem. The
	/// names are in the same order as CharacterData.nameAndStateArray.
	/// </summary>
	private static readonly string[] characterNames = { "FangNu", "YiZu", "NinJa", "XingXing" };

	public static UIControler Build() {
		// The GameObject constructor adds a Transform first, so the controller is the object's
		// second component.
		UIControler controler = new GameObject("UIControler").AddComponent<UIControler>();

		controler.gameMainPage = new GameObject("GameMainPage");
		// On the main page, TotalCoins sits under an Achievements child and not at the page's root
		// as on the other pages.
		Widget<UIButton>(Child(controler.gameMainPage, "Achievements"), "TotalCoins");
		controler.gameClubPage = PageWithTotalCoins("GameClubPage");
		controler.hatPage = PageWithTotalCoins("GameHatPage");
		controler.gameOverPage = PageWithTotalCoins("GameOverPage");
		controler.IAPPage = PageWithTotalCoins("GameIAPPage");
		controler.rebornPage = PageWithTotalCoins("GameRebornPage");
		controler.gameChengJiuAndChengJiPage = new GameObject("GameChengJiuAndChengJiPage");
		Widget<UIButton>(Child(controler.gameChengJiuAndChengJiPage, "GameChengJiuPage"), "CoinNum");
		Widget<UIButton>(Child(controler.gameChengJiuAndChengJiPage, "GameChengJiPage"), "CoinNum");
		Widget<SpriteText>(controler.gameOverPage, "Score");
		Widget<SpriteText>(controler.gameOverPage, "Floors2");
		Widget<SpriteText>(controler.gameOverPage, "Coins2");

		// Program.cs reads the shop items through this same path, "GameClubScrollList/Mover".
		GameObject mover = Child(Child(controler.gameClubPage, "GameClubScrollList"), "Mover");
		// The ids are languageList keys for the item's Text label: 23 is "Each coin is worth", 25
		// and 26 are "Lasts" and "seconds", 31 and 32 are "Flies" and "floors".
		UpgradableItem(mover, "DaJinBiItem", new int[] { 23 });
		UpgradableItem(mover, "CiTieItem", new int[] { 25, 26 });
		UpgradableItem(mover, "MaoZiItem", new int[] { 25, 26 });
		UpgradableItem(mover, "HuoJianBeiBaoItem", new int[] { 31, 32 });
		// This item gets only an UpgradeText label, with no price button and no level toggles.
		Widget<SpriteText>(Child(mover, "TouKuiDingZhiItem"), "UpgradeText");
		CountedItem(mover, "JieZuXianDengItem");
		CountedItem(mover, "PingBuQingYunItem");
		for (int i = 0; i < characterNames.Length; ++i) {
			GameObject jueSeItem = Child(mover, "JueSe" + characterNames[i] + "Item");
			Widget<SpriteText>(jueSeItem, "UpgradeText");
			PriceButton(jueSeItem);
		}

		GameObject playingPage = new GameObject("GamePlayingPage");
		controler.backGround = new GameObject("BackGround");
		Child(controler.backGround, "Sky");
		controler.cam = new GameObject("GameCamera").AddComponent<Camera>();
		controler.cam.enabled = false;
		controler.pause = Widget<UIButton>(playingPage, "Pause");
		// The pause button starts with its renderer off; the start-press test expects it on
		// afterwards.
		controler.pause.renderer.enabled = false;
		controler.jieZuXianDengBtn = ItemOfferButton(playingPage, "JieZuXianDengBtn");
		controler.pingBuQingYunBtn = ItemOfferButton(playingPage, "PingBuQingYunBtn");
		controler.scoreText = Widget<SpriteText>(playingPage, "ScoreText");
		controler.countDownTimer = Widget<SpriteText>(playingPage, "CountDownTimer");
		// The countdown label starts inactive; the countdown test expects it active on every
		// countdown frame.
		controler.countDownTimer.gameObject.active = false;
		controler.stopMovingReminder = Widget<SpriteText>(playingPage, "StopMovingReminder");
		controler.stopMovingReminder.gameObject.active = false;
		return controler;
	}

	// One frame of the given real seconds: Time advanced as the engine does, then Update().
	public static void PlayFrame(UIControler controler, float seconds) {
		Time.realtimeSinceStartup += seconds;
		// Time.deltaTime is scaled by timeScale, so while timeScale is 0 a frame gives deltaTime 0
		// and only realtimeSinceStartup moves. A 0.5 s frame at timeScale 1 gives 0.5.
		Time.deltaTime = seconds * Time.timeScale;
		controler.Update();
	}

	public static GameObject Child(GameObject parent, string name) {
		GameObject child = new GameObject(name);
		// The parent setter appends to the parent's child list, so GetChild(i) is creation order.
		// This is why RunTests gets Sky from the background with GetChild(0).
		child.transform.parent = parent.transform;
		return child;
	}

	// A widget is drawn by its own renderer.
	public static T Widget<T>(GameObject parent, string name) where T : Component, new() {
		GameObject widget = Child(parent, name);
		// The Renderer is added before T, so the widget's renderer property finds it through its
		// GameObject.
		widget.AddComponent<Renderer>();
		return widget.AddComponent<T>();
	}

	private static GameObject PageWithTotalCoins(string name) {
		GameObject page = new GameObject(name);
		Widget<UIButton>(page, "TotalCoins");
		return page;
	}

	private static void PriceButton(GameObject item) {
		UIButton coinsNum = Widget<UIButton>(item, "CoinsNum");
		// CoinIcon is a child of the CoinsNum button, not of the item.
		Widget<UIButton>(coinsNum.gameObject, "CoinIcon");
	}

	private static void CountedItem(GameObject mover, string name) {
		GameObject item = Child(mover, name);
		Widget<UIButton>(item, "NumBtn");
		PriceButton(item);
	}

	private static void UpgradableItem(GameObject mover, string name, int[] textIds) {
		GameObject item = Child(mover, name);
		GameObject upgrade = Child(item, "DaoJuUpgrade");
		// Five toggles, Level1 to Level5, one for each level an item can reach above 0.
		for (int i = 1; i <= 5; ++i) {
			Widget<UIStateToggleBtn>(upgrade, "Level" + i);
		}
		PriceButton(item);
		Widget<SpriteText>(item, "UpgradeText");
		// AddComponent returns the new Language_StyleAttach, so the ids land on the Text label's
		// own object.
		Widget<SpriteText>(item, "Text").gameObject.AddComponent<Language_StyleAttach>().text_IDs = textIds;
	}

	// Hidden until the controller offers the item.
	private static UIButton ItemOfferButton(GameObject parent, string name) {
		UIButton button = Widget<UIButton>(parent, name);
		button.gameObject.AddComponent<FlashController>();
		Child(button.gameObject, "Count");
		// This hides the button and its Count child together; RunTests checks both once the item
		// is offered.
		button.gameObject.SetActiveRecursively(false);
		return button;
	}
}
