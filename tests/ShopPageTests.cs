/*
 * Sets game data, drives `controler`, then reads the resulting widget text, toggle states, layers
 * and portrait placement back by path. Each test writes values into `Game.gameDataManager` (item
 * levels, equipment count, character states or total coins). It then calls `controler.Start()`,
 * `UpdateShopTotalCoinsNum()` or a portrait method. Expected strings are built from `Language` ids
 * and `ConstantData` tables, so the tests follow those tables rather than fixed text.
 */
using UnityEngine;
using Xunit;

public class ShopPageTests : SceneTest {

	/// <summary>
	/// Path prefix under `gameClubPage`; each shop item widget is found as `Mover` + item name +
	/// child path.
	/// </summary>
	private const string Mover = "GameClubScrollList/Mover/";
	private static readonly string[] items = { "DaJinBiItem", "CiTieItem", "MaoZiItem", "HuoJianBeiBaoItem" };
	/// <summary>
	/// Parallel to `items`: `itemNameIds[i]` is the `Language` id joined into the name text of
	/// `items[i]`, so both arrays must keep the same order and length.
	/// </summary>
	private static readonly int[] itemNameIds = { 22, 28, 24, 30 };

	/// <summary>
	/// Writes one level into all four item levels; tests call it before `controler.Start()` so the
	/// page is built from those levels.
	/// </summary>
	private void SetAllItemLevels(int level) {
		DaoJuItemLevel levels = Game.gameDataManager.gameData.daoJuItemLevel;
		levels.daJinBiLevel = level;
		levels.ciTieLevel = level;
		levels.maoZiLevel = level;
		levels.huoJianBeiBaoLevel = level;
	}

	/// <summary>
	/// With default data each item shows entry 0 of its price table, an enabled Level1 toggle with
	/// an empty state, and the current character is FangNu.
	/// </summary>
	[Fact]
	public void NewPlayerShopPageShowsLevelZeroAndTheCharacterInUse() {
		controler.Start();

		int[] prices = { ConstantData.daJinBiNeedCoins[0], ConstantData.ciTieNeedCoins[0], ConstantData.hatNeedCoins[0], ConstantData.huoJianBeiBaoNeedCoins[0] };
		for (int i = 0; i < items.Length; ++i) {
			Assert.Equal(prices[i].ToString(), Button(controler.gameClubPage, Mover + items[i] + "/CoinsNum").Text);
			Assert.Equal(Language(19), Label(controler.gameClubPage, Mover + items[i] + "/UpgradeText").Text);
			Assert.Equal(Language(100) + " " + Language(itemNameIds[i]), Label(controler.gameClubPage, Mover + items[i] + "/Text").Text);
			UIStateToggleBtn toggle = (UIStateToggleBtn)controler.gameClubPage.transform.Find(Mover + items[i] + "/DaoJuUpgrade/Level1").GetComponent("UIStateToggleBtn");
			Assert.True(toggle.controlIsEnabled);
			Assert.Equal(string.Empty, toggle.toggleState);
		}
		Assert.Equal(string.Empty, Label(controler.gameClubPage, Mover + "TouKuiDingZhiItem/UpgradeText").Text);
		Assert.Equal("x0", Button(controler.gameClubPage, Mover + "JieZuXianDengItem/NumBtn").Text);
		Assert.Equal(ConstantData.pingBuQingYunNeedCoins.ToString(), Button(controler.gameClubPage, Mover + "PingBuQingYunItem/CoinsNum").Text);
		Assert.Equal(Language(39), Label(controler.gameClubPage, Mover + "JueSeFangNuItem/UpgradeText").Text);
		// This label is checked against a literal string rather than a `Language` id.
		Assert.Equal("点击购买", Label(controler.gameClubPage, Mover + "JueSeXingXingItem/UpgradeText").Text);
		Assert.Equal(0, Button(controler.gameClubPage, Mover + "JueSeYiZuItem/CoinsNum").gameObject.layer);
		Assert.Equal("FangNu", Game.gameDataManager.currentCharacter.name);
	}

	/// <summary>
	/// At level 2 each item shows the price and value at index 2 of its `ConstantData` tables, and
	/// the count button shows the `jieZuXianDeng` count of 3 as "x3".
	/// </summary>
	[Fact]
	public void MiddleLevelShowsUpgradedTogglesNextPriceAndTheLevelsValue() {
		SetAllItemLevels(2);
		Game.gameDataManager.gameData.zhuangBeiCount.jieZuXianDeng = 3;
		controler.Start();

		string[] texts = {
			Language(23) + " " + ConstantData.daJinBiValue[2],
			Language(25) + " " + ConstantData.ciTieValue[2] + " " + Language(26),
			Language(25) + " " + ConstantData.hatLastTime[2] + " " + Language(26),
			Language(31) + " " + ConstantData.huoJianBeiBaoFlyFloorNum[2] + " " + Language(32)
		};
		int[] prices = { ConstantData.daJinBiNeedCoins[2], ConstantData.ciTieNeedCoins[2], ConstantData.hatNeedCoins[2], ConstantData.huoJianBeiBaoNeedCoins[2] };
		for (int i = 0; i < items.Length; ++i) {
			// All five toggles are disabled; those at or below the current level read "upgrade"
			// and the rest "normal". For example, level 2 gives Level1 and Level2 "upgrade" and
			// Level3 to Level5 "normal".
			for (int level = 1; level <= 5; ++level) {
				UIStateToggleBtn toggle = (UIStateToggleBtn)controler.gameClubPage.transform.Find(Mover + items[i] + "/DaoJuUpgrade/Level" + level).GetComponent("UIStateToggleBtn");
				Assert.False(toggle.controlIsEnabled);
				Assert.Equal(level <= 2 ? "upgrade" : "normal", toggle.toggleState);
			}
			Assert.Equal(prices[i].ToString(), Button(controler.gameClubPage, Mover + items[i] + "/CoinsNum").Text);
			Assert.Equal(Language(20), Label(controler.gameClubPage, Mover + items[i] + "/UpgradeText").Text);
			Assert.Equal(texts[i], Label(controler.gameClubPage, Mover + items[i] + "/Text").Text);
		}
		Assert.Equal(Language(21), Label(controler.gameClubPage, Mover + "TouKuiDingZhiItem/UpgradeText").Text);
		Assert.Equal("x3", Button(controler.gameClubPage, Mover + "JieZuXianDengItem/NumBtn").Text);
	}

	/// <summary>
	/// At level 5, the highest toggle checked, the price text is empty.
	/// </summary>
	[Fact]
	public void TopLevelHidesThePriceAndShowsTheMaxedText() {
		SetAllItemLevels(5);
		controler.Start();

		for (int i = 0; i < items.Length; ++i) {
			UIButton price = Button(controler.gameClubPage, Mover + items[i] + "/CoinsNum");
			// Both the price button and its first child are expected on layer 10, not just the
			// button.
			Assert.Equal(10, price.gameObject.layer);
			Assert.Equal(10, price.transform.GetChild(0).gameObject.layer);
			Assert.Equal(string.Empty, price.Text);
			Assert.Equal(Language(78), Label(controler.gameClubPage, Mover + items[i] + "/UpgradeText").Text);
			Assert.Equal(Language(itemNameIds[i]) + " " + Language(101), Label(controler.gameClubPage, Mover + items[i] + "/Text").Text);
		}
	}

	/// <summary>
	/// With `usingState` 2 on the second entry, `currentCharacter` becomes YiZu after `Start()`.
	/// Its price button and coin icon move to layer 10, while the first entry's label changes to
	/// `Language(77)`.
	/// </summary>
	[Fact]
	public void BoughtCharacterHidesItsPriceAndTheOneInUseBecomesThePlayer() {
		CharacterNameAndState[] characters = Game.gameDataManager.gameData.characterData.nameAndStateArray;
		characters[0].usingState = 1;
		characters[1].usingState = 2;
		controler.Start();

		Assert.Equal(Language(77), Label(controler.gameClubPage, Mover + "JueSeFangNuItem/UpgradeText").Text);
		Assert.Equal(Language(39), Label(controler.gameClubPage, Mover + "JueSeYiZuItem/UpgradeText").Text);
		Assert.Equal(10, Button(controler.gameClubPage, Mover + "JueSeYiZuItem/CoinsNum").gameObject.layer);
		Assert.Equal(10, Button(controler.gameClubPage, Mover + "JueSeYiZuItem/CoinsNum/CoinIcon").gameObject.layer);
		Assert.Equal("YiZu", Game.gameDataManager.currentCharacter.name);
	}

	/// <summary>
	/// One `UpdateShopTotalCoinsNum()` call writes the total, as plain digits, into eight labels on
	/// seven pages; two of them are on `gameChengJiuAndChengJiPage`.
	/// </summary>
	[Fact]
	public void TotalCoinsShowOnEveryPage() {
		Game.gameDataManager.gameData.scatteredData.currentTotalCoins = 1234;
		controler.UpdateShopTotalCoinsNum();

		Assert.Equal("1234", Button(controler.gameClubPage, "TotalCoins").Text);
		Assert.Equal("1234", Button(controler.hatPage, "TotalCoins").Text);
		Assert.Equal("1234", Button(controler.gameOverPage, "TotalCoins").Text);
		Assert.Equal("1234", Button(controler.IAPPage, "TotalCoins").Text);
		Assert.Equal("1234", Button(controler.rebornPage, "TotalCoins").Text);
		Assert.Equal("1234", Button(controler.gameMainPage, "Achievements/TotalCoins").Text);
		Assert.Equal("1234", Button(controler.gameChengJiuAndChengJiPage, "GameChengJiuPage/CoinNum").Text);
		Assert.Equal("1234", Button(controler.gameChengJiuAndChengJiPage, "GameChengJiPage/CoinNum").Text);
	}

	/// <summary>
	/// Detaching TotalCoins from `rebornPage` makes the update throw. `IAPPage` is already set and
	/// `gameMainPage` is still empty, which pins the order in which pages are written.
	/// </summary>
	[Fact]
	public void PageMissingItsTotalCoinsLabelThrowsBeforeTheLaterPages() {
		controler.rebornPage.transform.Find("TotalCoins").parent = null;
		Game.gameDataManager.gameData.scatteredData.currentTotalCoins = 1234;

		Assert.Throws<System.NullReferenceException>(delegate { controler.UpdateShopTotalCoinsNum(); });
		Assert.Equal("1234", Button(controler.IAPPage, "TotalCoins").Text);
		Assert.Equal(string.Empty, Button(controler.gameMainPage, "Achievements/TotalCoins").Text);
	}

	/// <summary>
	/// Sets the current character before fetching the PlayerAvartar button, since the expected
	/// results change with `currentCharacter`.
	/// </summary>
	private UIButton Portrait(GameObject page, string character) {
		Game.gameDataManager.currentCharacter = new CharacterNameAndState(character, 2);
		return Scene.Widget<UIButton>(page, "PlayerAvartar");
	}

	/// <summary>
	/// Called with sizes 100, 50, 70, 40 and `SpecialScaleForAvartar` 2.0, the expected width 200
	/// is twice the first size while height stays 50. The given `uvRect` is kept.
	/// </summary>
	[Fact]
	public void PortraitOnTheMainPageIsPlacedSizedAndDrawnForTheCharacter() {
		controler.SpecialScaleForAvartar = 2.0f;
		UIButton portrait = Portrait(controler.gameMainPage, "NinJa");
		controler.UpdatePlayerAvartarViewSub(portrait, new Rect(0, 0, 1, 1), 100, 50, 70, 40, false);

		Assert.Equal(new Vector3(-109.0f, -73.5f, 0.0f), portrait.transform.localPosition);
		Assert.Equal(200.0f, portrait.width);
		Assert.Equal(50.0f, portrait.height);
		Assert.Equal(new Rect(0, 0, 1, 1), portrait.uvRect);
		Assert.False(portrait.controlIsEnabled);
		Assert.Equal("char_big2", portrait.renderer.material.mainTexture.name);
	}

	/// <summary>
	/// FangNu's portrait takes x and z from its page while y is always -17. GameRebornPage is
	/// listed as a page whose x and z stay at the preset 5 and 7.
	/// </summary>
	[Theory]
	[InlineData("GameIAPPage", -172.0f, -2.0f)]
	[InlineData("GameHatPage", -172.0f, -2.0f)]
	[InlineData("GameChengJiPage", -141.7543f, -1.5f)]
	[InlineData("GamePausePage", -140.6114f, -3.0f)]
	[InlineData("GameOverPage", -139.4763f, -6.0f)]
	[InlineData("GameRebornPage", 5.0f, 7.0f)]
	public void PortraitIsPlacedByItsParentPageAndAnUnknownPageKeepsThePosition(string pageName, float x, float z) {
		UIButton portrait = Portrait(new GameObject(pageName), "FangNu");
		portrait.transform.localPosition = new Vector3(5.0f, 6.0f, 7.0f);
		controler.UpdatePlayerAvartarViewSub(portrait, new Rect(), 100, 50, 70, 40, false);

		Assert.Equal(new Vector3(x, -17.0f, z), portrait.transform.localPosition);
		Assert.Equal("man", portrait.renderer.material.mainTexture.name);
	}

	/// <summary>
	/// Reuses one portrait on `gameMainPage`. YiZu takes the 70 by 40 size and its own position,
	/// XingXing takes width 100 and NinJa's position, and an unknown name leaves no texture.
	/// </summary>
	[Fact]
	public void PortraitSizeYAndTextureFollowEachCharacter() {
		UIButton portrait = Portrait(controler.gameMainPage, "YiZu");
		controler.UpdatePlayerAvartarViewSub(portrait, new Rect(), 100, 50, 70, 40, false);
		Assert.Equal(new Vector3(-99.0f, -23.5f, 0.0f), portrait.transform.localPosition);
		Assert.Equal(70.0f, portrait.width);
		Assert.Equal(40.0f, portrait.height);
		Assert.Equal("girl", portrait.renderer.material.mainTexture.name);

		Game.gameDataManager.currentCharacter = new CharacterNameAndState("XingXing", 2);
		controler.UpdatePlayerAvartarViewSub(portrait, new Rect(), 100, 50, 70, 40, false);
		Assert.Equal(new Vector3(-109.0f, -73.5f, 0.0f), portrait.transform.localPosition);
		Assert.Equal(100.0f, portrait.width);
		Assert.Equal("char_big3", portrait.renderer.material.mainTexture.name);

		Game.gameDataManager.currentCharacter = new CharacterNameAndState("Nobody", 2);
		controler.UpdatePlayerAvartarViewSub(portrait, new Rect(), 100, 50, 70, 40, false);
		Assert.Null(portrait.renderer.material.mainTexture);
	}

	/// <summary>
	/// The tutorial call places the portrait at (-163, 3, -30) even on `gameOverPage`. Unlike the
	/// main-page call, it gives XingXing the 70 by 40 size.
	/// </summary>
	[Fact]
	public void TutorialPortraitTakesItsFixedPlaceWhateverThePage() {
		UIButton portrait = Portrait(controler.gameOverPage, "XingXing");
		controler.UpdatePlayerAvartarViewSubTutor(portrait, new Rect(), 100, 50, 70, 40);

		Assert.Equal(new Vector3(-163.0f, 3.0f, -30.0f), portrait.transform.localPosition);
		Assert.Equal(70.0f, portrait.width);
		Assert.Equal(40.0f, portrait.height);
		Assert.Equal("char_big3", portrait.renderer.material.mainTexture.name);
	}
}
