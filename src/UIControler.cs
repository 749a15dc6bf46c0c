/*
 * Refreshes UI for a Unity game screen as part of a partial MonoBehaviour class, reading shared
 * state from the static Game object and its gameDataManager. The avatar methods place, size and
 * texture a UIButton by its parent page and the current character. The shop methods write coin
 * totals and per-item texts for upgradable items (levels 0 to 5) and for counted consumables.
 * Update runs every frame: it refreshes the in-play UI, handles Escape while idle, and animates
 * the game-over numbers. Otherwise it runs the score and the pre-game countdown. OnPressedStart
 * sets pauseBaseTime and isGameStart, and Update's countdown reads both, so a countdown must
 * follow a start press.
 */
using UnityEngine;
using JsonFx.Json;

public partial class UIControler : MonoBehaviour {

	/// <summary>
	/// Positions the avatar in two stages: first by its parent page's name, then by the current
	/// character, which overrides y and keeps z. NinJa and XingXing also take 10 off the x just
	/// set. For example, under GamePausePage with NinJa, the result is (-150.6114, -73.5, -3.0).
	/// YiZu takes its size from x2/y2 and the others from x1/y1. Only the width is multiplied by
	/// SpecialScaleForAvartar.
	/// </summary>
	public void UpdatePlayerAvartarViewSub (UIButton playerAvartar, Rect UVRect, float x1, float y1, float x2, float y2, bool move) {
		
		MonoBehaviour.print (playerAvartar.transform.parent.gameObject.name);
		// Page names are matched as exact strings. If the parent matches none of them, the earlier
		// localPosition is kept and the character step adjusts from there.
		if (playerAvartar.transform.parent.gameObject.name == "GameMainPage") {
			playerAvartar.transform.localPosition = 
				new Vector3 (-99.0f, -199.0f, 0.0f);
			MonoBehaviour.print ("GameMainPage::" + playerAvartar.gameObject.name);
		} else if (playerAvartar.transform.parent.gameObject.name == "GameIAPPage" ||
			playerAvartar.transform.parent.gameObject.name == "GameHatPage") {
			playerAvartar.transform.localPosition = 
				new Vector3 (-172.0f, -17.0f, -2.0f);
			MonoBehaviour.print ("GameIAPPage || GameHatPage ::" + playerAvartar.gameObject.name);
		} else if (playerAvartar.transform.parent.gameObject.name == "GameChengJiPage") {
			playerAvartar.transform.localPosition = 
				new Vector3 (-141.7543f, -19.49548f, -1.5f);
			MonoBehaviour.print ("GameChengJiuAndChengJiPage::" + playerAvartar.gameObject.name);
		} else if (playerAvartar.transform.parent.gameObject.name == "GamePausePage") {
			playerAvartar.transform.localPosition = 
				new Vector3 (-140.6114f, -15.24731f, -3.0f);
			MonoBehaviour.print ("GamePausePage::" + playerAvartar.gameObject.name);
		} else if (playerAvartar.transform.parent.gameObject.name == "GameOverPage") {
			playerAvartar.transform.localPosition = 
				new Vector3 (-139.4763f, 32.56274f, -6.0f);
			MonoBehaviour.print ("GameOverPage::" + playerAvartar.gameObject.name);
		}
		
		
        // The UVs and the disabled control state are applied before any character check, so they
        // take effect even when no character name matches.
        playerAvartar.SetUVs(UVRect);
		playerAvartar.controlIsEnabled = false;

        Texture2D avartarTexture = null;
		
		// The character branches compare against fixed names; a character outside this list keeps
		// the page position and current size.
		if (Game.gameDataManager.currentCharacter.name == "FangNu") {
			playerAvartar.SetSize (x1*SpecialScaleForAvartar, y1);
			playerAvartar.transform.localPosition = 
				new Vector3 (playerAvartar.transform.localPosition.x,-17.0f,playerAvartar.transform.localPosition.z);
			avartarTexture = Resources.Load("GUITextures/man") as Texture2D;
		} else if (Game.gameDataManager.currentCharacter.name == "YiZu") {
			playerAvartar.SetSize (x2*SpecialScaleForAvartar, y2);
			playerAvartar.transform.localPosition = 
				new Vector3 (playerAvartar.transform.localPosition.x,-23.5f,playerAvartar.transform.localPosition.z);
			avartarTexture = Resources.Load("GUITextures/girl") as Texture2D;
		} else if (Game.gameDataManager.currentCharacter.name == "NinJa") {
			playerAvartar.SetSize (x1*SpecialScaleForAvartar, y1);
			playerAvartar.transform.localPosition = 
				new Vector3 (playerAvartar.transform.localPosition.x-10.0f,-73.5f,playerAvartar.transform.localPosition.z);
			avartarTexture = Resources.Load("GUITextures/char_big2") as Texture2D;
		} else if (Game.gameDataManager.currentCharacter.name == "XingXing") {
			playerAvartar.SetSize (x1*SpecialScaleForAvartar, y1);
			playerAvartar.transform.localPosition = 
				new Vector3 (playerAvartar.transform.localPosition.x-10.0f,-73.5f,playerAvartar.transform.localPosition.z);
			avartarTexture = Resources.Load("GUITextures/char_big3") as Texture2D;
		}


        // If the current character matches none of the names, avartarTexture stays null and the
        // material loses its texture.
        playerAvartar.renderer.material.mainTexture = avartarTexture;
	}
	
	/// <summary>
	/// Tutorial variant: positions are absolute and ignore the parent page, and every character
	/// uses z -30. Unlike the method above, XingXing here is sized from x2/y2, the same as YiZu.
	/// </summary>
	public void UpdatePlayerAvartarViewSubTutor(UIButton playerAvartar, Rect UVRect, float x1, float y1, float x2, float y2)
	{
		playerAvartar.SetUVs(UVRect);
		playerAvartar.controlIsEnabled = false;
		
		Texture2D avartarTexture = null;
		
		if (Game.gameDataManager.currentCharacter.name == "FangNu") {
			playerAvartar.SetSize (x1*SpecialScaleForAvartar, y1);
			playerAvartar.transform.localPosition = 
				new Vector3 (-163.0f,70.0f,-30.0f);
			avartarTexture = Resources.Load("GUITextures/man") as Texture2D;
		} else if (Game.gameDataManager.currentCharacter.name == "YiZu") {
			playerAvartar.SetSize (x2*SpecialScaleForAvartar, y2);
			playerAvartar.transform.localPosition = 
				new Vector3 (-163.0f,63.0f,-30.0f);
			avartarTexture = Resources.Load("GUITextures/girl") as Texture2D;
		} else if (Game.gameDataManager.currentCharacter.name == "NinJa") {
			playerAvartar.SetSize (x1*SpecialScaleForAvartar, y1);
			playerAvartar.transform.localPosition = 
				new Vector3 (-193.0f,13.0f,-30.0f);
			avartarTexture = Resources.Load("GUITextures/char_big2") as Texture2D;
		} else if (Game.gameDataManager.currentCharacter.name == "XingXing") {
			playerAvartar.SetSize (x2*SpecialScaleForAvartar, y2);
			playerAvartar.transform.localPosition = 
				new Vector3 (-163.0f,3.0f,-30.0f);
			avartarTexture = Resources.Load("GUITextures/char_big3") as Texture2D;
		}
		
		// As in the method above, an unmatched character name assigns a null texture.
		playerAvartar.renderer.material.mainTexture = avartarTexture;
	}

	
	/// <summary>
	/// Writes the same currentTotalCoins value into eight labels spread over seven pages. Each
	/// FindChild path must exist, because a missing child returns null and the chained GetComponent
	/// call then throws, leaving the later labels stale.
	/// </summary>
	public void UpdateShopTotalCoinsNum()
	{
		UIButton totalCoins = (UIButton)(gameClubPage.transform.FindChild("TotalCoins")).GetComponent("UIButton");
		totalCoins.Text = (Game.gameDataManager.gameData.scatteredData.currentTotalCoins).ToString();
		
		totalCoins = (UIButton)(hatPage.transform.FindChild("TotalCoins")).GetComponent("UIButton");
		totalCoins.Text = (Game.gameDataManager.gameData.scatteredData.currentTotalCoins).ToString();
		
		totalCoins = (UIButton)(gameOverPage.transform.FindChild("TotalCoins")).GetComponent("UIButton");
		totalCoins.Text = (Game.gameDataManager.gameData.scatteredData.currentTotalCoins).ToString();

		totalCoins = (UIButton)(IAPPage.transform.FindChild("TotalCoins")).GetComponent("UIButton");
		totalCoins.Text = (Game.gameDataManager.gameData.scatteredData.currentTotalCoins).ToString();
		
		
		totalCoins = (UIButton)(rebornPage.transform.FindChild("TotalCoins")).GetComponent("UIButton");
		totalCoins.Text = (Game.gameDataManager.gameData.scatteredData.currentTotalCoins).ToString();
		
		// On the main page the label sits one level deeper, under Achievements.
		totalCoins = (UIButton)(gameMainPage.transform.FindChild("Achievements/TotalCoins")).GetComponent("UIButton");
		totalCoins.Text = (Game.gameDataManager.gameData.scatteredData.currentTotalCoins).ToString();
		
		// The combined page holds two sub-pages, and each has its own CoinNum label, so both are
		// updated.
		totalCoins = (UIButton)(gameChengJiuAndChengJiPage.transform.FindChild("GameChengJiuPage/CoinNum")).GetComponent("UIButton");
		totalCoins.Text = (Game.gameDataManager.gameData.scatteredData.currentTotalCoins).ToString();


        totalCoins = (UIButton)(gameChengJiuAndChengJiPage.transform.FindChild("GameChengJiPage/CoinNum")).GetComponent("UIButton");
        totalCoins.Text = (Game.gameDataManager.gameData.scatteredData.currentTotalCoins).ToString();
	}
	
	/// <summary>
	/// This is the pattern shared by the four upgradable shop items. The level runs from 0 to 5 and
	/// drives three things: the five level toggles, the price of the next upgrade, and the
	/// description text. Level 0 and level 5 use fixed language entries. Levels 1 to 4 build the
	/// text from the Language_StyleAttach IDs plus this item's value table. For example, at level 3
	/// the text is entry text_IDs[0] followed by daJinBiValue[3].
	/// </summary>
	private void UpdateDaJinBiItemView()
	{
		
		Transform gameClubScrollList = gameClubPage.transform.FindChild("GameClubScrollList");
		
		Transform daJinBiItem = gameClubScrollList.FindChild("Mover/DaJinBiItem");
		
		// At level 0 the toggles are not touched at all, so they keep whatever state they had in
		// the scene.
		if (Game.gameDataManager.gameData.daoJuItemLevel.daJinBiLevel >= 1) {
			// Children Level1 to Level5 are lit up to the current level. For example, at level 3,
			// Level1 to Level3 become "upgrade" and Level4 to Level5 become "normal". The toggles
			// are made non-interactive, so they only display the state.
			for (int i = 1; i <= 5; ++i) {
				UIStateToggleBtn DaoJuUpgradeToggle = (UIStateToggleBtn)(daJinBiItem.FindChild("DaoJuUpgrade/Level" + i)).GetComponent("UIStateToggleBtn");
				DaoJuUpgradeToggle.controlIsEnabled = false;
				
				if (i <= Game.gameDataManager.gameData.daoJuItemLevel.daJinBiLevel) {
					DaoJuUpgradeToggle.SetToggleState ("upgrade");
				} else {
					DaoJuUpgradeToggle.SetToggleState ("normal");
				}
			}
		}
		
		UIButton coinsNumButton = (UIButton)(daJinBiItem.FindChild("CoinsNum")).GetComponent("UIButton");
		// The price array is indexed by the current level, showing what the next upgrade costs,
		// and is only read below 5. At level 5 there is no price; instead the button and its first
		// child are moved to layer 10.
		if (Game.gameDataManager.gameData.daoJuItemLevel.daJinBiLevel < 5) {
			coinsNumButton.Text = ConstantData.daJinBiNeedCoins [Game.gameDataManager.gameData.daoJuItemLevel.daJinBiLevel].ToString ();
		} else {

			coinsNumButton.gameObject.layer = 10;
			coinsNumButton.transform.GetChild(0).gameObject.layer = 10;
		}
		
		SpriteText upgradeText = (SpriteText)(daJinBiItem.FindChild("UpgradeText")).GetComponent("SpriteText");
		SpriteText style1Text = (SpriteText)(daJinBiItem.FindChild("Text")).GetComponent("SpriteText");
		
		// The text IDs attached to the label object pick which language entries frame the value
		// for levels 1 to 4.
		Language_StyleAttach attachTool = style1Text.GetComponent<Language_StyleAttach>();
		
		if (Game.gameDataManager.gameData.daoJuItemLevel.daJinBiLevel == 0) {
			// Every text lookup picks a row from languageList and then a column given by
			// Game.systemLanguage cast to int.
			upgradeText.Text = ConstantData.languageList[19].text[(int)Game.systemLanguage];
			style1Text.Text = ConstantData.languageList[100].text[(int)Game.systemLanguage] + " " + ConstantData.languageList[22].text[(int)Game.systemLanguage];
		} else if (Game.gameDataManager.gameData.daoJuItemLevel.daJinBiLevel == 5) {
			upgradeText.Text = ConstantData.languageList[78].text[(int)Game.systemLanguage];
			style1Text.Text = ConstantData.languageList[22].text[(int)Game.systemLanguage] + " " + ConstantData.languageList[101].text[(int)Game.systemLanguage];
		} else {
			upgradeText.Text = ConstantData.languageList[20].text[(int)Game.systemLanguage];
			// Unlike the other three items, this text has no trailing entry from text_IDs[1].
			style1Text.Text = ConstantData.languageList[attachTool.text_IDs[0]].text[(int)Game.systemLanguage] + " " + ConstantData.daJinBiValue[Game.gameDataManager.gameData.daoJuItemLevel.daJinBiLevel];
		}

	}

	/// <summary>
	/// Same level-driven pattern as UpdateDaJinBiItemView, but it uses the ciTie price and value
	/// tables and adds text_IDs[1] after the value.
	/// </summary>
	private void UpdateCiTieItemView()
	{

		Transform gameClubScrollList = gameClubPage.transform.FindChild("GameClubScrollList");
		
		Transform ciTieItem = gameClubScrollList.FindChild("Mover/CiTieItem");
		
		if (Game.gameDataManager.gameData.daoJuItemLevel.ciTieLevel >= 1) {
			for (int i = 1; i <= 5; ++i) {
				UIStateToggleBtn DaoJuUpgradeToggle = (UIStateToggleBtn)(ciTieItem.FindChild("DaoJuUpgrade/Level" + i)).GetComponent("UIStateToggleBtn");
				DaoJuUpgradeToggle.controlIsEnabled = false;
				
				if (i <= Game.gameDataManager.gameData.daoJuItemLevel.ciTieLevel) {
					DaoJuUpgradeToggle.SetToggleState ("upgrade");
				} else {
					DaoJuUpgradeToggle.SetToggleState ("normal");
				}
			}
		}

        UIButton coinsNumButton = (UIButton)(ciTieItem.FindChild("CoinsNum")).GetComponent("UIButton");
		if (Game.gameDataManager.gameData.daoJuItemLevel.ciTieLevel < 5) {
			coinsNumButton.Text = ConstantData.ciTieNeedCoins [Game.gameDataManager.gameData.daoJuItemLevel.ciTieLevel].ToString ();
		} else {
			coinsNumButton.gameObject.layer = 10;
			coinsNumButton.transform.GetChild(0).gameObject.layer = 10;
		}

        SpriteText upgradeText = (SpriteText)(ciTieItem.FindChild("UpgradeText")).GetComponent("SpriteText");
        SpriteText style1Text = (SpriteText)(ciTieItem.FindChild("Text")).GetComponent("SpriteText");

        Language_StyleAttach attachTool = style1Text.GetComponent<Language_StyleAttach>();

		if (Game.gameDataManager.gameData.daoJuItemLevel.ciTieLevel == 0) {
			upgradeText.Text = ConstantData.languageList[19].text[(int)Game.systemLanguage];
			style1Text.Text = ConstantData.languageList[100].text[(int)Game.systemLanguage] + " " + ConstantData.languageList[28].text[(int)Game.systemLanguage];
		} else if (Game.gameDataManager.gameData.daoJuItemLevel.ciTieLevel == 5) {
			upgradeText.Text = ConstantData.languageList[78].text[(int)Game.systemLanguage];
			style1Text.Text = ConstantData.languageList[28].text[(int)Game.systemLanguage] + " " + ConstantData.languageList[101].text[(int)Game.systemLanguage];
		} else {
			upgradeText.Text = ConstantData.languageList[20].text[(int)Game.systemLanguage];
			// The result is three parts separated by spaces: a leading entry, ciTieValue at the
			// current level, and a trailing entry.
			style1Text.Text = ConstantData.languageList[attachTool.text_IDs[0]].text[(int)Game.systemLanguage] + " " + ConstantData.ciTieValue[Game.gameDataManager.gameData.daoJuItemLevel.ciTieLevel] + " " + ConstantData.languageList[attachTool.text_IDs[1]].text[(int)Game.systemLanguage];
		}

	}

	/// <summary>
	/// Same pattern, using the hat price table and hatLastTime as the value. In addition, owning
	/// any level rewrites the UpgradeText of another item, TouKuiDingZhiItem.
	/// </summary>
	private void UpdateMaoZiItemView()
	{
		
		Transform gameClubScrollList = gameClubPage.transform.FindChild("GameClubScrollList");
		
		Transform maoZiItem = gameClubScrollList.FindChild("Mover/MaoZiItem");
		
		// This runs before the toggles are updated, and reaches the other item by its full path
		// from the page rather than through the scroll list transform.
		if (Game.gameDataManager.gameData.daoJuItemLevel.maoZiLevel > 0) {
			Transform touKuiDingZhiItem = gameClubPage.transform.FindChild("GameClubScrollList/Mover/TouKuiDingZhiItem");
			SpriteText touKuiDingZhiUpgradeText = (SpriteText) ((touKuiDingZhiItem.FindChild("UpgradeText")).GetComponent("SpriteText"));
			touKuiDingZhiUpgradeText.Text = ConstantData.languageList[21].text[(int)Game.systemLanguage];
		}
		
		if (Game.gameDataManager.gameData.daoJuItemLevel.maoZiLevel >= 1) {
			for (int i = 1; i <= 5; ++i) {
				UIStateToggleBtn DaoJuUpgradeToggle = (UIStateToggleBtn)(maoZiItem.FindChild("DaoJuUpgrade/Level" + i)).GetComponent("UIStateToggleBtn");
				DaoJuUpgradeToggle.controlIsEnabled = false;
				
				if (i <= Game.gameDataManager.gameData.daoJuItemLevel.maoZiLevel) {
					DaoJuUpgradeToggle.SetToggleState ("upgrade");
				} else {
					DaoJuUpgradeToggle.SetToggleState ("normal");
				}
			}
		}


        UIButton coinsNumButton = (UIButton)(maoZiItem.FindChild("CoinsNum")).GetComponent("UIButton");
		if (Game.gameDataManager.gameData.daoJuItemLevel.maoZiLevel < 5) {
			coinsNumButton.Text = ConstantData.hatNeedCoins [Game.gameDataManager.gameData.daoJuItemLevel.maoZiLevel].ToString ();
		} else {
			coinsNumButton.gameObject.layer = 10;
			coinsNumButton.transform.GetChild(0).gameObject.layer = 10;
		}
        SpriteText upgradeText = (SpriteText)(maoZiItem.FindChild("UpgradeText")).GetComponent("SpriteText");
        SpriteText style1Text = (SpriteText)(maoZiItem.FindChild("Text")).GetComponent("SpriteText");

        Language_StyleAttach attachTool = style1Text.GetComponent<Language_StyleAttach>();

		if (Game.gameDataManager.gameData.daoJuItemLevel.maoZiLevel == 0) {
			upgradeText.Text = ConstantData.languageList[19].text[(int)Game.systemLanguage];
			style1Text.Text = ConstantData.languageList[100].text[(int)Game.systemLanguage] + " " + ConstantData.languageList[24].text[(int)Game.systemLanguage];
		} else if (Game.gameDataManager.gameData.daoJuItemLevel.maoZiLevel == 5) {
			upgradeText.Text = ConstantData.languageList[78].text[(int)Game.systemLanguage];
			style1Text.Text = ConstantData.languageList[24].text[(int)Game.systemLanguage] + " " + ConstantData.languageList[101].text[(int)Game.systemLanguage];
		} else {
			upgradeText.Text = ConstantData.languageList[20].text[(int)Game.systemLanguage];
			style1Text.Text = ConstantData.languageList[attachTool.text_IDs[0]].text[(int)Game.systemLanguage] + " " + ConstantData.hatLastTime[Game.gameDataManager.gameData.daoJuItemLevel.maoZiLevel] + " " + ConstantData.languageList[attachTool.text_IDs[1]].text[(int)Game.systemLanguage];
		}

	}
	
	/// <summary>
	/// Same pattern, using huoJianBeiBaoFlyFloorNum as the per-level value between the two text
	/// entries.
	/// </summary>
	private void UpdateHuoJianBeiBaoItemView()
	{
		

		Transform gameClubScrollList = gameClubPage.transform.FindChild("GameClubScrollList");
		
		Transform huoJianBeiBaoItem = gameClubScrollList.FindChild("Mover/HuoJianBeiBaoItem");
		
		if (Game.gameDataManager.gameData.daoJuItemLevel.huoJianBeiBaoLevel >= 1) {
			for (int i = 1; i <= 5; ++i) {
				UIStateToggleBtn DaoJuUpgradeToggle = (UIStateToggleBtn)(huoJianBeiBaoItem.FindChild("DaoJuUpgrade/Level" + i)).GetComponent("UIStateToggleBtn");
				DaoJuUpgradeToggle.controlIsEnabled = false;
				
				if (i <= Game.gameDataManager.gameData.daoJuItemLevel.huoJianBeiBaoLevel) {
					DaoJuUpgradeToggle.SetToggleState ("upgrade");
				} else {
					DaoJuUpgradeToggle.SetToggleState ("normal");
				}
			}
		}

        UIButton coinsNumButton = (UIButton)(huoJianBeiBaoItem.FindChild("CoinsNum")).GetComponent("UIButton");
		if (Game.gameDataManager.gameData.daoJuItemLevel.huoJianBeiBaoLevel < 5) {
			coinsNumButton.Text = ConstantData.huoJianBeiBaoNeedCoins [Game.gameDataManager.gameData.daoJuItemLevel.huoJianBeiBaoLevel].ToString ();
		} else {
			coinsNumButton.gameObject.layer = 10;
			coinsNumButton.transform.GetChild(0).gameObject.layer = 10;
		}

		SpriteText upgradeText = (SpriteText)(huoJianBeiBaoItem.FindChild("UpgradeText")).GetComponent("SpriteText");
		SpriteText style1Text = (SpriteText)(huoJianBeiBaoItem.FindChild("Text")).GetComponent("SpriteText");
		
		Language_StyleAttach attachTool = style1Text.GetComponent<Language_StyleAttach>();
		
		if (Game.gameDataManager.gameData.daoJuItemLevel.huoJianBeiBaoLevel == 0) {
			upgradeText.Text = ConstantData.languageList[19].text[(int)Game.systemLanguage];
			style1Text.Text = ConstantData.languageList[100].text[(int)Game.systemLanguage] + " " + ConstantData.languageList[30].text[(int)Game.systemLanguage];
		} else if (Game.gameDataManager.gameData.daoJuItemLevel.huoJianBeiBaoLevel == 5) {
			upgradeText.Text = ConstantData.languageList[78].text[(int)Game.systemLanguage];
			style1Text.Text = ConstantData.languageList[30].text[(int)Game.systemLanguage] + " " + ConstantData.languageList[101].text[(int)Game.systemLanguage];
		} else {
			upgradeText.Text = ConstantData.languageList[20].text[(int)Game.systemLanguage];
			style1Text.Text = ConstantData.languageList[attachTool.text_IDs[0]].text[(int)Game.systemLanguage] + " " + ConstantData.huoJianBeiBaoFlyFloorNum[Game.gameDataManager.gameData.daoJuItemLevel.huoJianBeiBaoLevel] + " " + ConstantData.languageList[attachTool.text_IDs[1]].text[(int)Game.systemLanguage];
		}

	}
	
	/// <summary>
	/// Consumable item: shows the owned count prefixed with "x" (a count of 3 shows "x3") and a
	/// single fixed price instead of a per-level table.
	/// </summary>
	private void UpdateJieZuXianDengView()
	{
		
		Transform gameClubScrollList = gameClubPage.transform.FindChild("GameClubScrollList");
		
		Transform jieZuXianDengItem = gameClubScrollList.FindChild("Mover/JieZuXianDengItem");

        UIButton numButton = (UIButton)(jieZuXianDengItem.FindChild("NumBtn")).GetComponent("UIButton");
		numButton.Text = "x" + Game.gameDataManager.gameData.zhuangBeiCount.jieZuXianDeng.ToString();

        UIButton coinsNumButton = (UIButton)(jieZuXianDengItem.FindChild("CoinsNum")).GetComponent("UIButton");
		coinsNumButton.Text = ConstantData.jieZuXianDengNeedCoins.ToString();
	}

	/// <summary>
	/// Same as UpdateJieZuXianDengView, but for the pingBuQingYun count and price.
	/// </summary>
	private void UpdatePingBuQingYunView()
	{
		
		Transform gameClubScrollList = gameClubPage.transform.FindChild("GameClubScrollList");
		
		Transform pingBuQingYunItem = gameClubScrollList.FindChild("Mover/PingBuQingYunItem");

        UIButton numButton = (UIButton)(pingBuQingYunItem.FindChild("NumBtn")).GetComponent("UIButton");
		numButton.Text = "x" + Game.gameDataManager.gameData.zhuangBeiCount.pingBuQingYun.ToString();

        UIButton coinsNumButton = (UIButton)(pingBuQingYunItem.FindChild("CoinsNum")).GetComponent("UIButton");
		coinsNumButton.Text = ConstantData.pingBuQingYunNeedCoins.ToString();
	}
	
	/// <summary>
	/// Only the YiZu entry is checked: when its usingState is above 0, its price button moves to
	/// layer 10. This lookup uses Find with a null check, so a missing item is skipped instead of
	/// throwing.
	/// </summary>
	private void UpdateJueSeCoins()
	{
		CharacterNameAndState[] nameAndStates = Game.gameDataManager.gameData.characterData.nameAndStateArray;
		CharacterNameAndState nameAndState;
		for (int i = 0; i < nameAndStates.Length; ++i) {
			nameAndState = nameAndStates[i];
			if (nameAndState.name == "YiZu" && nameAndState.usingState > 0) {
				Transform coinsNumButton = gameClubPage.transform.Find("GameClubScrollList/Mover/JueSeYiZuItem/CoinsNum");
				if (coinsNumButton != null) {
					coinsNumButton.gameObject.layer = 10;
					coinsNumButton.GetChild(0).gameObject.layer = 10;
				}
			}
		}
	}
	
	/// <summary>
	/// Each character's shop item is found by name, so the path must follow the form JueSe + name +
	/// Item; for example, NinJa maps to GameClubScrollList/Mover/JueSeNinJaItem. A usingState of 0,
	/// 1 or 2 selects the label text, and any other value leaves it unchanged.
	/// </summary>
	private void UpdateJueSeView() {
		CharacterNameAndState[] nameAndStates = Game.gameDataManager.gameData.characterData.nameAndStateArray;
		CharacterNameAndState nameAndState;
		for (int i = 0; i < nameAndStates.Length; ++i) {
			nameAndState = nameAndStates[i];
			
			Transform jueSeItem = gameClubPage.transform.FindChild("GameClubScrollList/Mover/JueSe" + nameAndState.name + "Item");
			SpriteText upgradeText = (SpriteText) ((jueSeItem.FindChild("UpgradeText")).GetComponent("SpriteText"));
			
			if (nameAndState.usingState == 0) {
				// This branch sets a fixed literal instead of reading languageList, so it does not
				// follow Game.systemLanguage.
				upgradeText.Text = "点击购买";
				print("0:" + upgradeText.Text);
			} else if (nameAndState.usingState == 1) {
				upgradeText.Text = ConstantData.languageList[77].text[(int)Game.systemLanguage];
				print("1:" + upgradeText.Text);
			} else if (nameAndState.usingState == 2) {
				upgradeText.Text = ConstantData.languageList[39].text[(int)Game.systemLanguage];
				print("2:" + upgradeText.Text);
			}
		}
		
		// Called once after every item label is written, not once per character.
		Game.ResetPlayer();
	}

    /// <summary>
    /// Acts only while idle, so repeated presses during play do nothing. It enables the game
    /// camera, hides the background and main page, shows the pause control, and restarts the game.
    /// </summary>
    public void OnPressedStart()
    {
        if (Game.gameState == eGameState.GameState_Idle)
        {
            cam.enabled = true;
			
			backGround.SetActiveRecursively(false);
			pause.renderer.enabled = true;
			

            HideMainPage();
			
			// This is the baseline for the one-second countdown tick in Update, so it has to be
			// set before the countdown starts.
			pauseBaseTime = Time.realtimeSinceStartup;
			
			Game.Restart();
			
			// Tells Update that the next countdown to finish is the first one of this run, which
			// is when the item buttons are offered.
			isGameStart = true;

			Game.audioManager.PlayButtonPressedMusic();
			
			/*************flurry****************/
			internalAMW.ShowBannerAd(0);
			internalAMW.sendFlurryLog("start_game");
        }
    }

    /// <summary>
    /// The score is recomputed from totals every frame rather than added to, and it stays frozen
    /// while the player is falling. The multiplier is whole minutes played plus one. For example,
    /// with 130 s played it is (int)(130/60)+1 = 3. With 40 floors, currentRongYuDianShu 2 and
    /// factor 1.5, the score is (int)(40*3*2*1.5) = 360, plus taskScoreAward.
    /// </summary>
    void UpdateScore () {
        
        if (Game.playerController.IsFalling) {
            return;
        }

        int rongYuDianShu = (int)(Game.gameDataManager.lastPlayTime/60.0f)+1;
        Game.gameDataManager.lastPlayScore = (int)(Game.gameDataManager.lastPlayFloorsNum * rongYuDianShu * currentRongYuDianShu * Game.gameDataManager.lastPlayFactor) + taskScoreAward;
        scoreText.Text = Game.gameDataManager.lastPlayScore.ToString();
    }

    /// <summary>
    /// The playing UI, the hat bar and Flash run every frame in every state. After them, Escape
    /// while idle and the game-over page each end the frame early, so reborn timing, scoring, the
    /// countdown and the task UI are skipped in those cases.
    /// </summary>
    public void Update() {
		
		UpdatePlayingUI();
		UpdateHatBar();
		
		Flash();
		// GetKey stays true for as long as the key is held, so this branch runs on every frame it
		// is down.
		if (Input.GetKey(KeyCode.Escape) && Game.gameState == eGameState.GameState_Idle)
		{
			// On non-desktop devices it fetches the current activity through AndroidJavaClass and
			// calls its quitDialog method. On desktop the application quits directly.
			if (SystemInfo.deviceType != DeviceType.Desktop)
			{
				AndroidJavaClass javaClass = new AndroidJavaClass("com.pelneviostudios.crazyclimber.UnityPlayerNativeActivity");
        
				AndroidJavaObject activity = javaClass.GetStatic<AndroidJavaObject>("currentActivity");
        
				if (activity != null)
					activity.Call("quitDialog");
			}
			else Application.Quit();
			return;
		}
		if (Game.gameState == eGameState.GameState_ShowGameOverPage) {
			UpdateGameOverPage();
			return;
		}
		RebornTimeUpdate();
		UpdateScore();
		
		// The countdown ticks on realtimeSinceStartup, so it advances whatever Time.timeScale is.
		// It steps 3 → 2 → 1 → 0, one step per real second. The exact comparison with 0.0f holds
		// because whole-number steps from 3.0 are exact in float.
		if (Game.gameState == eGameState.GameState_CountDownTimer) {
			
			if (!(countDownTimer.gameObject.active)) {
				countDownTimer.gameObject.active = true;
			}
			
			if (Time.realtimeSinceStartup - pauseBaseTime >= 1.0f) {
				countDownTime = countDownTime-1.0f;
				pauseBaseTime = Time.realtimeSinceStartup;
			}
			
			if (countDownTime == 0.0f) {
				/***************************UI Change******************************/
				countDownTimer.Text = string.Empty;
				// The timer is reset to 3 for the next countdown, play switches to Gaming, and the
				// timescale goes back to 1.
				countDownTime = 3.0f;
				Game.gameState = eGameState.GameState_Gaming;
				Time.timeScale = 1.0f;
				
				// Only the first countdown after OnPressedStart shows the item buttons; any later
				// countdown skips this block.
				if(isGameStart)
				{
					isGameStart = false;
					
					bool jieZuXianDengFlag = false;
					bool pingBuQingYunFlag = false;
					
					// Each button is offered only when the player owns at least one of that item
					// and the tutorial is off.
					if( Game.gameDataManager.gameData.zhuangBeiCount.jieZuXianDeng>0 && !Game.gameDataManager.gameData.settingsData.showTutorial)
					{
						jieZuXianDengFlag = true;
					}
					if( Game.gameDataManager.gameData.zhuangBeiCount.pingBuQingYun>0 && !Game.gameDataManager.gameData.settingsData.showTutorial)
					{
						pingBuQingYunFlag = true;
					}
					
					// There are three explicit cases. When neither flag is set, both buttons keep
					// their previous active state.
					if( jieZuXianDengFlag && !pingBuQingYunFlag)
					{
						jieZuXianDengBtn.gameObject.SetActiveRecursively(true);
						jieZuXianDengBtn.GetComponent<FlashController>().ResetFlash();
						
						pingBuQingYunBtn.gameObject.SetActiveRecursively(false);
					}
					else if( !jieZuXianDengFlag && pingBuQingYunFlag)
					{
						pingBuQingYunBtn.gameObject.SetActiveRecursively(true);
						pingBuQingYunBtn.GetComponent<FlashController>().ResetFlash();
						
						jieZuXianDengBtn.gameObject.SetActiveRecursively(false);
					}
					else if ( jieZuXianDengFlag && pingBuQingYunFlag )
					{
						jieZuXianDengBtn.gameObject.SetActiveRecursively(true);
						jieZuXianDengBtn.GetComponent<FlashController>().ResetFlash();
						
						pingBuQingYunBtn.gameObject.SetActiveRecursively(true);
						pingBuQingYunBtn.GetComponent<FlashController>().ResetFlash();
					}
					
				}
				
			} else {
				// While the timer is above zero, the label shows the float's default string, for
				// example "3" for 3.0.
				countDownTimer.Text = countDownTime.ToString();
			}
		}
		
		// This and the task updates run on every frame except the idle-Escape frame and game-over
		// frames.
		UpdateLouCengTiShi();

        UpdateTaskPage();
		
		if(taskData.hasTask)
		{
			UpdateRulerJianTou();
		}
	}
	
	/// <summary>
	/// Counts up the game-over numbers one after another: score, then floors, then coins. Each
	/// frame only the first unfinished stage advances. A counter moves by its step times deltaTime,
	/// so with a scoreStep of 500 a score of 1000 takes about two seconds.
	/// </summary>
	private void UpdateGameOverPage() {
		
		if (scoreN < Game.gameDataManager.lastPlayScore) {
			
			SpriteText scoreTxt = (SpriteText)(gameOverPage.transform.FindChild("Score")).GetComponent("SpriteText");
			// The label shows the value from before this frame's increment. The check below writes
			// the exact final value once the counter reaches it.
			scoreTxt.Text = InsertComma((int)scoreN);

			scoreN += scoreStep * Time.deltaTime;
			// Small totals skip the animation: a score under 200, floors under 60 and coins under
			// 50 jump straight to the final value.
			if (Game.gameDataManager.lastPlayScore < 200) {
				scoreN = Game.gameDataManager.lastPlayScore;
			}
			
			if (scoreN >= Game.gameDataManager.lastPlayScore) {
				scoreTxt.Text = InsertComma(Game.gameDataManager.lastPlayScore);
			}
			
		} else if (floorN < Game.gameDataManager.lastPlayFloorsNum) {
			
			SpriteText floorTxt = (SpriteText)(gameOverPage.transform.FindChild("Floors2")).GetComponent("SpriteText");
			floorTxt.Text = ((int)floorN).ToString();
			
			floorN += floorStep * Time.deltaTime;
			if (Game.gameDataManager.lastPlayFloorsNum < 60) {
				floorN = Game.gameDataManager.lastPlayFloorsNum;
			}
			
			if (floorN >= Game.gameDataManager.lastPlayFloorsNum) {
				floorTxt.Text = Game.gameDataManager.lastPlayFloorsNum.ToString();
			}
			
		} else if (coinN < Game.gameDataManager.lastPlayCoinsNum) {
			
			
			SpriteText coinTxt = (SpriteText) ((gameOverPage.transform.FindChild("Coins2")).GetComponent("SpriteText"));
			coinTxt.Text = ((int)coinN).ToString();
			
			coinN += coinStep * Time.deltaTime;
			if (Game.gameDataManager.lastPlayCoinsNum < 50) {
				coinN = Game.gameDataManager.lastPlayCoinsNum;
			}
			
			if (coinN >= Game.gameDataManager.lastPlayCoinsNum) {
				coinTxt.Text = Game.gameDataManager.lastPlayCoinsNum.ToString();
			}
			
		}

	}
	
	/// <summary>
	/// The reminder's own label text is the countdown, so it must hold an integer or
	/// Convert.ToInt32 throws. Each second that builds up lowers it by one, and the remainder of
	/// the accumulator is kept. Instead of showing 0, it hides: a label of "3" shows "2", then "1",
	/// then hides on the third second.
	/// </summary>
	private void UpdateStopMovingReminder() {
		if (isStopMovingReminderShowing) {
			stopMovingAccumulatedTime += Time.deltaTime;
			if (stopMovingAccumulatedTime >= 1) {
				int time = System.Convert.ToInt32(stopMovingReminder.Text);
				if ((time-1) == 0) {
					HideStopMovingReminderTime();
				} else {
					stopMovingReminder.Text = (time-1).ToString();
					stopMovingAccumulatedTime -= 1;
				}
			}
		}
	}
}
