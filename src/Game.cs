using UnityEngine;

public enum eGameState {
	GameState_Idle,
	GameState_CountDownTimer,
	GameState_Gaming,
	GameState_ShowGameOverPage
}

// Indexes the text[] of each ConstantData.languageList entry.
public enum eLanguage {
	Language_Chinese = 0,
	Language_English = 1
}

public static class Game {

	public static GameDataManager gameDataManager = new GameDataManager();
	public static eLanguage systemLanguage = eLanguage.Language_Chinese;
	public static eGameState gameState = eGameState.GameState_Idle;
	public static AudioManager audioManager = new AudioManager();
	public static PlayerController playerController = new PlayerController();

	// A new run: its values zeroed and time stopped until the countdown ends.
	public static void Restart() {
		gameDataManager.lastPlayScore = 0;
		gameDataManager.lastPlayFloorsNum = 0;
		gameDataManager.lastPlayCoinsNum = 0;
		gameDataManager.lastPlayTime = 0.0f;
		gameDataManager.lastPlayFactor = 1.0f;
		ResetPlayer();
		Time.timeScale = 0.0f;
		gameState = eGameState.GameState_CountDownTimer;
	}

	// The player becomes the character in use (usingState 2), standing.
	public static void ResetPlayer() {
		CharacterNameAndState[] nameAndStates = gameDataManager.gameData.characterData.nameAndStateArray;
		for (int i = 0; i < nameAndStates.Length; ++i) {
			if (nameAndStates[i].usingState == 2) {
				gameDataManager.currentCharacter = nameAndStates[i];
			}
		}
		playerController.IsFalling = false;
	}
}
