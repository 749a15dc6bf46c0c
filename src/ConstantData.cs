/*
 * Holds the fixed shop prices, the values each item level gives, and the two-language texts that
 * labels look up by id.
 */
using System.Collections.Generic;

// One text per language, indexed by eLanguage.
public class LanguageText {
	public string[] text;

	public LanguageText(string chinese, string english) {
		// The Chinese text goes first and the English second, matching eLanguage values 0 and 1.
		text = new string[] { chinese, english };
	}
}

public static class ConstantData {

	// Prices of the next level, indexed by the current level 0-4.
	public static int[] daJinBiNeedCoins = { 500, 1500, 3000, 6000, 10000 };
	/// <summary>
	/// Each price array has five entries, so it has no price once an item is at level 5.
	/// </summary>
	public static int[] ciTieNeedCoins = { 400, 1200, 2500, 5000, 9000 };
	public static int[] hatNeedCoins = { 600, 1800, 3500, 7000, 12000 };
	public static int[] huoJianBeiBaoNeedCoins = { 800, 2000, 4000, 8000, 15000 };

	// What each level gives, read at levels 1-4.
	public static int[] daJinBiValue = { 1, 2, 3, 4, 5 };
	public static int[] ciTieValue = { 5, 6, 7, 8, 9 };
	public static int[] hatLastTime = { 5, 6, 7, 8, 9 };
	public static int[] huoJianBeiBaoFlyFloorNum = { 20, 30, 40, 50, 60 };

	/// <summary>
	/// Flat prices of the two single-use items; the number owned is kept in ZhuangBeiCount.
	/// </summary>
	public static int jieZuXianDengNeedCoins = 300;
	public static int pingBuQingYunNeedCoins = 500;

	/// <summary>
	/// The ids have gaps (27, 29 and 33 to 38 are absent). Reading an absent id through the
	/// indexer, as SceneTest.Language does, throws KeyNotFoundException.
	/// </summary>
	public static Dictionary<int, LanguageText> languageList = new Dictionary<int, LanguageText>() {
		{ 19, new LanguageText("购买", "Buy") },
		{ 20, new LanguageText("升级", "Upgrade") },
		{ 21, new LanguageText("定制", "Customize") },
		{ 22, new LanguageText("大金币", "Big Coin") },
		{ 23, new LanguageText("每枚金币价值", "Each coin is worth") },
		{ 24, new LanguageText("帽子", "Hat") },
		{ 25, new LanguageText("持续", "Lasts") },
		{ 26, new LanguageText("秒", "seconds") },
		{ 28, new LanguageText("磁铁", "Magnet") },
		{ 30, new LanguageText("火箭背包", "Rocket Pack") },
		{ 31, new LanguageText("飞行", "Flies") },
		{ 32, new LanguageText("层", "floors") },
		{ 39, new LanguageText("使用中", "In use") },
		{ 77, new LanguageText("点击使用", "Tap to use") },
		{ 78, new LanguageText("已满级", "Maxed") },
		{ 100, new LanguageText("解锁", "Unlock") },
		{ 101, new LanguageText("已升到最高级", "is at its top level") }
	};
}
