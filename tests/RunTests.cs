/*
 * xUnit tests that press the controller's buttons and play frames on the scene built by
 * Scene.Build. They then check labels, active flags, renderers and the static Game and engine
 * values. The SceneTest constructor resets that static state before each test, so a test can set
 * Game values before it presses or plays. Most tests use 0.5 s real-time frames; the game-over
 * tally tests use 0.1 s and 0.01 s.
 */
using UnityEngine;
using Xunit;

public class RunTests : SceneTest {

	/// <summary>
	/// Plays up to ten 0.5 s frames and stops as soon as the state is Gaming. The countdown needs
	/// six frames. A countdown that never ends just leaves the state for the caller's asserts to
	/// catch.
	/// </summary>
	private void PlayUntilGaming() {
		for (int frame = 0; frame < 10 && Game.gameState != eGameState.GameState_Gaming; ++frame) {
			Scene.PlayFrame(controler, 0.5f);
		}
	}

	[Fact]
	public void StartPressOnTheIdleScreenBeginsARunInTheCountdown() {
		// Every run value is set to 9 and IsFalling to true first, so the asserts show the start
		// press resetting them rather than their defaults.
		Game.gameDataManager.lastPlayScore = 9;
		Game.gameDataManager.lastPlayFloorsNum = 9;
		Game.gameDataManager.lastPlayCoinsNum = 9;
		Game.gameDataManager.lastPlayTime = 9.0f;
		Game.gameDataManager.lastPlayFactor = 9.0f;
		Game.playerController.IsFalling = true;
		controler.OnPressedStart();

		Assert.True(controler.cam.enabled);
		// Both the background and its Sky child must be inactive, so hiding has to reach the
		// children.
		Assert.False(controler.backGround.active);
		Assert.False(controler.backGround.transform.GetChild(0).gameObject.active);
		Assert.True(controler.pause.renderer.enabled);
		Assert.False(controler.gameMainPage.active);
		// The ad call must come before the analytics event; internalAMW records the calls in
		// order.
		Assert.Equal(new string[] { "ShowBannerAd(0)", "sendFlurryLog(start_game)" }, internalAMW.calls.ToArray());
		// The clip's name is the last step of the path given to Resources.Load. So this needs a
		// ButtonPressed file under Resources/Sounds beside the test program.
		Assert.Equal("ButtonPressed", Game.audioManager.audioSource.lastPlayedClip.name);
		Assert.Equal(eGameState.GameState_CountDownTimer, Game.gameState);
		Assert.Equal(0.0f, Time.timeScale);
		Assert.Equal(0, Game.gameDataManager.lastPlayScore + Game.gameDataManager.lastPlayFloorsNum + Game.gameDataManager.lastPlayCoinsNum);
		Assert.Equal(0.0f, Game.gameDataManager.lastPlayTime);
		Assert.Equal(1.0f, Game.gameDataManager.lastPlayFactor);
		Assert.False(Game.playerController.IsFalling);
		// FangNu is the only character with usingState 2 in a new player's data.
		Assert.Equal("FangNu", Game.gameDataManager.currentCharacter.name);
	}

	[Fact]
	public void StartPressOutsideTheIdleScreenDoesNothing() {
		Game.gameState = eGameState.GameState_Gaming;
		controler.OnPressedStart();

		Assert.False(controler.cam.enabled);
		Assert.True(controler.gameMainPage.active);
		Assert.Empty(internalAMW.calls);
		Assert.Equal(eGameState.GameState_Gaming, Game.gameState);
	}

	[Fact]
	public void CountdownShowsThreeTwoOneOneRealSecondApartThenTheRunGoes() {
		controler.OnPressedStart();
		// The start press leaves timeScale at 0, so each frame's deltaTime is 0 and only
		// realtimeSinceStartup moves. After 0.5 s the label shows 3, at 1 and 1.5 s it shows 2, at
		// 2 and 2.5 s it shows 1, and at 3 s it is empty as the run begins.
		string[] shown = { "3", "2", "2", "1", "1", "" };
		for (int frame = 0; frame < shown.Length; ++frame) {
			Assert.Equal(eGameState.GameState_CountDownTimer, Game.gameState);
			Scene.PlayFrame(controler, 0.5f);
			Assert.True(controler.countDownTimer.gameObject.active);
			Assert.Equal(shown[frame], controler.countDownTimer.Text);
		}
		Assert.Equal(eGameState.GameState_Gaming, Game.gameState);
		Assert.Equal(1.0f, Time.timeScale);
	}

	/// <summary>
	/// Each row gives the two item counts, the tutorial flag and whether each offer button should
	/// show. An item with a count of 0 stays hidden, and with the tutorial on neither item is
	/// offered even when both are owned.
	/// </summary>
	[Theory]
	[InlineData(2, 0, false, true, false)]
	[InlineData(0, 1, false, false, true)]
	[InlineData(2, 1, false, true, true)]
	[InlineData(2, 1, true, false, false)]
	public void FirstCountdownOffersTheOwnedItemsUnlessTheTutorialIsOn(int jieZuXianDeng, int pingBuQingYun, bool showTutorial, bool jieZuXianDengShown, bool pingBuQingYunShown) {
		Game.gameDataManager.gameData.zhuangBeiCount.jieZuXianDeng = jieZuXianDeng;
		Game.gameDataManager.gameData.zhuangBeiCount.pingBuQingYun = pingBuQingYun;
		Game.gameDataManager.gameData.settingsData.showTutorial = showTutorial;
		// The renderers are turned off first, so showing an offer must turn them back on.
		controler.jieZuXianDengBtn.renderer.enabled = false;
		controler.pingBuQingYunBtn.renderer.enabled = false;
		controler.OnPressedStart();
		PlayUntilGaming();

		Assert.Equal(jieZuXianDengShown, controler.jieZuXianDengBtn.gameObject.active);
		Assert.Equal(jieZuXianDengShown, controler.jieZuXianDengBtn.transform.GetChild(0).gameObject.active);
		Assert.Equal(jieZuXianDengShown, controler.jieZuXianDengBtn.renderer.enabled);
		Assert.Equal(pingBuQingYunShown, controler.pingBuQingYunBtn.gameObject.active);
		Assert.Equal(pingBuQingYunShown, controler.pingBuQingYunBtn.renderer.enabled);
	}

	[Fact]
	public void OfferedItemBlinksAndALaterCountdownOffersNothing() {
		Game.gameDataManager.gameData.zhuangBeiCount.jieZuXianDeng = 2;
		Game.gameDataManager.gameData.settingsData.showTutorial = false;
		controler.OnPressedStart();
		PlayUntilGaming();
		// Blinking starts from a flashTime of 0 with flashInterval 0.5. One 0.5 s frame gives
		// (int)(0.5 / 0.5) = 1, which is odd, so the button is hidden. The next frame gives 2,
		// which is even, so it is shown.
		Scene.PlayFrame(controler, 0.5f);
		Assert.False(controler.jieZuXianDengBtn.renderer.enabled);
		Scene.PlayFrame(controler, 0.5f);
		Assert.True(controler.jieZuXianDengBtn.renderer.enabled);

		// The offer is hidden and a second countdown is played without a start press; the button
		// must stay hidden through it.
		controler.jieZuXianDengBtn.gameObject.SetActiveRecursively(false);
		Game.gameState = eGameState.GameState_CountDownTimer;
		PlayUntilGaming();
		Assert.Equal(eGameState.GameState_Gaming, Game.gameState);
		Assert.False(controler.jieZuXianDengBtn.gameObject.active);
	}

	[Fact]
	public void ScoreMultipliesFloorsByMinutesHonourAndFactorAndFreezesWhileFalling() {
		Game.gameState = eGameState.GameState_Gaming;
		controler.currentRongYuDianShu = 2;
		Game.gameDataManager.lastPlayFloorsNum = 50;
		Game.gameDataManager.lastPlayFactor = 1.5f;
		Game.gameDataManager.lastPlayTime = 129.5f;
		// The frame brings the time to 130 s, counted here as 3 whole minutes: 50 floors × 3 ×
		// honour 2 × factor 1.5 = 450.
		Scene.PlayFrame(controler, 0.5f);
		Assert.Equal(130.0f, Game.gameDataManager.lastPlayTime);
		Assert.Equal("450", controler.scoreText.Text);

		controler.taskScoreAward = 7;
		Game.playerController.IsFalling = true;
		Game.gameDataManager.lastPlayFloorsNum = 80;
		// While IsFalling is true, both the label and lastPlayScore keep 450 even though the floor
		// count rose to 80.
		Scene.PlayFrame(controler, 0.5f);
		Assert.Equal("450", controler.scoreText.Text);
		Assert.Equal(450, Game.gameDataManager.lastPlayScore);

		Game.playerController.IsFalling = false;
		// Once falling ends, the score catches up. The time is now 131 s, still 3 minutes: 80 × 3
		// × 2 × 1.5 = 720, plus the task award of 7, gives 727.
		Scene.PlayFrame(controler, 0.5f);
		Assert.Equal("727", controler.scoreText.Text);
	}

	[Fact]
	public void BackKeyOnTheIdleScreenQuitsOnTheDesktopAndAsksTheActivityOnAPhone() {
		// Escape stays in heldKeys across both frames, because nothing clears it until the next
		// test's constructor.
		Input.heldKeys.Add(KeyCode.Escape);
		Scene.PlayFrame(controler, 0.5f);
		Assert.True(Application.isQuitting);
		Assert.Empty(AndroidJavaObject.calls);

		Application.isQuitting = false;
		// On a Handheld device the activity is asked for quitDialog, and Application.Quit is not
		// called.
		SystemInfo.deviceType = DeviceType.Handheld;
		Scene.PlayFrame(controler, 0.5f);
		Assert.False(Application.isQuitting);
		Assert.Equal(new string[] { "quitDialog" }, AndroidJavaObject.calls.ToArray());
	}

	[Fact]
	public void BackKeyWhileGamingDoesNothing() {
		Input.heldKeys.Add(KeyCode.Escape);
		Game.gameState = eGameState.GameState_Gaming;
		// The same held key during a run causes neither quitting nor the activity call.
		Scene.PlayFrame(controler, 0.5f);
		Assert.False(Application.isQuitting);
		Assert.Empty(AndroidJavaObject.calls);
	}

	[Fact]
	public void GameOverTallyCountsScoreThenFloorsThenCoins() {
		Game.gameState = eGameState.GameState_ShowGameOverPage;
		Game.gameDataManager.lastPlayScore = 12345;
		Game.gameDataManager.lastPlayFloorsNum = 80;
		Game.gameDataManager.lastPlayCoinsNum = 60;
		SpriteText score = (SpriteText)controler.gameOverPage.transform.Find("Score").GetComponent("SpriteText");
		SpriteText floors = (SpriteText)controler.gameOverPage.transform.Find("Floors2").GetComponent("SpriteText");
		SpriteText coins = (SpriteText)controler.gameOverPage.transform.Find("Coins2").GetComponent("SpriteText");

		// frames is not reset between the three loops, so 100, 200 and 300 are cumulative bounds
		// on 0.1 s frames.
		int frames = 0;
		for (; score.Text != "12,345"; ++frames) {
			Assert.True(frames < 100);
			// Floors must stay empty until the score reaches its total, and coins until floors do;
			// this checks the order of the tally.
			Assert.Equal(string.Empty, floors.Text);
			Scene.PlayFrame(controler, 0.1f);
		}
		// Taking more than one frame shows the score counted up rather than jumping to its total.
		Assert.True(frames > 1);
		for (; floors.Text != "80"; ++frames) {
			Assert.True(frames < 200);
			Assert.Equal(string.Empty, coins.Text);
			Scene.PlayFrame(controler, 0.1f);
		}
		for (; coins.Text != "60"; ++frames) {
			Assert.True(frames < 300);
			Scene.PlayFrame(controler, 0.1f);
		}
		Assert.Equal("12,345", score.Text);
		// The tally writes only the game-over labels; the playing page's score label stays empty.
		Assert.Equal(string.Empty, controler.scoreText.Text);
	}

	[Fact]
	public void SmallTotalsJumpToTheEndInOneFrameEach() {
		Game.gameState = eGameState.GameState_ShowGameOverPage;
		Game.gameDataManager.lastPlayScore = 150;
		Game.gameDataManager.lastPlayFloorsNum = 30;
		Game.gameDataManager.lastPlayCoinsNum = 20;
		string[] paths = { "Score", "Floors2", "Coins2" };
		string[] totals = { "150", "30", "20" };
		for (int i = 0; i < paths.Length; ++i) {
			// With totals of 150, 30 and 20, each 0.01 s frame finishes one label, in the order
			// score, floors, coins.
			Scene.PlayFrame(controler, 0.01f);
			Assert.Equal(totals[i], ((SpriteText)controler.gameOverPage.transform.Find(paths[i]).GetComponent("SpriteText")).Text);
		}
	}

	[Fact]
	public void StopMovingReminderCountsDownEachSecondAndHidesAtOne() {
		Game.gameState = eGameState.GameState_Gaming;
		// The reminder is set up as the climbing code would show it, starting at 3.
		controler.stopMovingReminder.gameObject.active = true;
		controler.stopMovingReminder.Text = "3";
		controler.isStopMovingReminderShowing = true;
		// With timeScale 1, five 0.5 s frames show 3, 2, 2, 1, 1, so the number drops on each
		// whole second. The sixth frame, at 3 s, hides the label and clears the flag.
		string[] shown = { "3", "2", "2", "1", "1" };
		for (int frame = 0; frame < shown.Length; ++frame) {
			Scene.PlayFrame(controler, 0.5f);
			Assert.Equal(shown[frame], controler.stopMovingReminder.Text);
			Assert.True(controler.stopMovingReminder.gameObject.active);
		}
		Scene.PlayFrame(controler, 0.5f);
		Assert.False(controler.stopMovingReminder.gameObject.active);
		Assert.False(controler.isStopMovingReminderShowing);
	}
}
