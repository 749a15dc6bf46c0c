// The player's data and the values of the current run. Nothing here is saved.
public class GameDataManager {
	public CharacterNameAndState currentCharacter;
	public GameData gameData = new GameData();
	public float lastPlayTime;
	public int lastPlayFloorsNum;
	public int lastPlayCoinsNum;
	public int lastPlayScore;
	public float lastPlayFactor = 1.0f;
}

// A new player's values.
public class GameData {
	public ScatteredData scatteredData = new ScatteredData();
	public DaoJuItemLevel daoJuItemLevel = new DaoJuItemLevel();
	public ZhuangBeiCount zhuangBeiCount = new ZhuangBeiCount();
	public CharacterData characterData = new CharacterData();
	public SettingsData settingsData = new SettingsData();
}

public class ScatteredData {
	public int currentTotalCoins;
}

// Each upgradable item's level, 0 to 5.
public class DaoJuItemLevel {
	public int daJinBiLevel;
	public int ciTieLevel;
	public int maoZiLevel;
	public int huoJianBeiBaoLevel;
}

// How many of each single-use item the player owns.
public class ZhuangBeiCount {
	public int jieZuXianDeng;
	public int pingBuQingYun;
}

public class CharacterData {
	public CharacterNameAndState[] nameAndStateArray = {
		new CharacterNameAndState("FangNu", 2),
		new CharacterNameAndState("YiZu", 0),
		new CharacterNameAndState("NinJa", 0),
		new CharacterNameAndState("XingXing", 0)
	};
}

public class SettingsData {
	public bool showTutorial = true;
}

public class CharacterNameAndState {
	public string name;
	// 0 not bought, 1 bought, 2 in use.
	public int usingState;

	public CharacterNameAndState(string name, int usingState) {
		this.name = name;
		this.usingState = usingState;
	}
}
