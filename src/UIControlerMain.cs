using UnityEngine;

public partial class UIControler : MonoBehaviour {

	// Wired by the scene.
	public GameObject gameMainPage;
	public GameObject gameClubPage;
	public GameObject hatPage;
	public GameObject IAPPage;
	public GameObject gameOverPage;
	public GameObject rebornPage;
	public GameObject gameChengJiuAndChengJiPage;
	public GameObject backGround;
	public Camera cam;
	public UIButton pause;
	public UIButton jieZuXianDengBtn;
	public UIButton pingBuQingYunBtn;
	public SpriteText scoreText;
	public SpriteText countDownTimer;
	public SpriteText stopMovingReminder;

	// Count-up rates of the game-over tally, per second.
	public float scoreStep = 5000.0f;
	public float floorStep = 50.0f;
	public float coinStep = 50.0f;
	public float SpecialScaleForAvartar = 1.0f;

	// A factor of every score.
	public int currentRongYuDianShu = 1;
	public int taskScoreAward;
	public TaskData taskData = new TaskData();
	// Set by the climbing code when it shows the reminder.
	public bool isStopMovingReminderShowing;

	private float countDownTime = 3.0f;
	private float pauseBaseTime;
	private bool isGameStart;
	private float scoreN = 0.0f;
	private float floorN = 0.0f;
	private float coinN = 0.0f;
	private float stopMovingAccumulatedTime;

	public void Start() {
		UpdateShopTotalCoinsNum();
		UpdateDaJinBiItemView();
		UpdateCiTieItemView();
		UpdateMaoZiItemView();
		UpdateHuoJianBeiBaoItemView();
		UpdateJieZuXianDengView();
		UpdatePingBuQingYunView();
		UpdateJueSeCoins();
		UpdateJueSeView();
	}

	private void HideMainPage() {
		gameMainPage.SetActiveRecursively(false);
	}

	private void HideStopMovingReminderTime() {
		stopMovingReminder.gameObject.active = false;
		isStopMovingReminderShowing = false;
	}

	// 1234567 gives "1,234,567".
	private string InsertComma(int number) {
		return number.ToString("#,0", System.Globalization.CultureInfo.InvariantCulture);
	}

	private void UpdatePlayingUI() {
		if (Game.gameState == eGameState.GameState_Gaming) {
			Game.gameDataManager.lastPlayTime += Time.deltaTime;
			UpdateStopMovingReminder();
		}
	}

	private void Flash() {
		if (jieZuXianDengBtn.gameObject.active) {
			jieZuXianDengBtn.GetComponent<FlashController>().UpdateFlash();
		}
		if (pingBuQingYunBtn.gameObject.active) {
			pingBuQingYunBtn.GetComponent<FlashController>().UpdateFlash();
		}
	}

	// Nothing in this part of the controller says what the hat bar shows.
	private void UpdateHatBar() {
	}

	// Nothing in this part of the controller says what the reborn timer shows.
	private void RebornTimeUpdate() {
	}

	// Nothing in this part of the controller says what the floor hint shows.
	private void UpdateLouCengTiShi() {
	}

	// Nothing in this part of the controller says what the task page shows.
	private void UpdateTaskPage() {
	}

	// Nothing in this part of the controller says what the ruler arrow shows.
	private void UpdateRulerJianTou() {
	}
}
