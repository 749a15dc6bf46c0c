using UnityEngine;

// Starts the controller as the engine would and prints what its pages show.
public static class Program {

	public static void Main() {
		UIControler controler = Scene.Build();
		controler.Start();

		Transform mover = controler.gameClubPage.transform.Find("GameClubScrollList/Mover");
		for (int i = 0; i < mover.childCount; ++i) {
			Transform item = mover.GetChild(i);
			string shown = item.gameObject.name + ":";
			for (int j = 0; j < item.childCount; ++j) {
				UIButton button = item.GetChild(j).GetComponent<UIButton>();
				SpriteText label = item.GetChild(j).GetComponent<SpriteText>();
				if (button != null) {
					shown += " [" + button.Text + "]";
				} else if (label != null) {
					shown += " [" + label.Text + "]";
				}
			}
			System.Console.WriteLine(shown);
		}
		System.Console.WriteLine("Total coins: " + ((UIButton)controler.gameClubPage.transform.Find("TotalCoins").GetComponent("UIButton")).Text);

		Scene.PlayFrame(controler, 0.5f);
		controler.OnPressedStart();
		string countDown = null;
		while (Game.gameState == eGameState.GameState_CountDownTimer) {
			Scene.PlayFrame(controler, 0.5f);
			if (controler.countDownTimer.Text != countDown) {
				countDown = controler.countDownTimer.Text;
				System.Console.WriteLine("Countdown: \"" + countDown + "\"");
			}
		}

		// What the climbing would write: floors climbed over a minute and a half.
		for (int frame = 0; frame < 90; ++frame) {
			Game.gameDataManager.lastPlayFloorsNum = frame / 3;
			Scene.PlayFrame(controler, 1.0f);
		}
		System.Console.WriteLine("Score: " + controler.scoreText.Text);

		// Back on the idle screen, the back key is held.
		Game.gameState = eGameState.GameState_Idle;
		Input.heldKeys.Add(KeyCode.Escape);
		Scene.PlayFrame(controler, 0.5f);
		System.Console.WriteLine("Quit: " + Application.isQuitting);
	}
}
