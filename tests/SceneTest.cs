using UnityEngine;
using Xunit;

// Game and the engine's stand-in are static, as in the game: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a new player's game on the example's scene.
public abstract class SceneTest {
	protected UIControler controler;

	protected SceneTest() {
		Game.gameDataManager = new GameDataManager();
		Game.gameState = eGameState.GameState_Idle;
		Game.audioManager = new AudioManager();
		Game.playerController = new PlayerController();
		Time.timeScale = 1.0f;
		Input.heldKeys.Clear();
		SystemInfo.deviceType = DeviceType.Desktop;
		Application.isQuitting = false;
		AndroidJavaObject.calls.Clear();
		internalAMW.calls.Clear();
		controler = Scene.Build();
	}

	protected static string Language(int id) {
		return ConstantData.languageList[id].text[(int)Game.systemLanguage];
	}

	protected UIButton Button(GameObject page, string path) {
		return (UIButton)page.transform.Find(path).GetComponent("UIButton");
	}

	protected SpriteText Label(GameObject page, string path) {
		return (SpriteText)page.transform.Find(path).GetComponent("SpriteText");
	}
}
