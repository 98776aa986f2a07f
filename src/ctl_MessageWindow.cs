/*
 * Drives one popup panel that hosts six windows: character unlock, heart upgrade, rewarded-ad
 * offer, reward result, guide and fail. Each display method first calls disableAllWindow, which
 * hides every window, closes the panel and shows the start button again. It then turns on one
 * window, reopens the panel and hides the start button. Purchases compare gold from GlobatData key
 * "dcg", spend it through the game controller's addGold, and record the unlock or the new heart
 * level.
 */
using UnityEngine;

public class ctl_MessageWindow : MonoBehaviour
{
	public audioManager am;

	public GameObject unlockPlayerWindow;
	public UIButton unlockBtn;
	public GameObject unlockBtnBlocker;
	public UILabel labelCost;
	public UILabel labelPlayerName;
	public UISprite playerSprite;
	public ctl_PlayerSelectMenu playerSelectMenu;
	/// <summary>
	/// Set by displayUnlockWindow so that unlockPlayerCharacter buys the character that was shown.
	/// </summary>
	private PlayerObject.PlayerObjID currentPID;

	public GameObject unlockHeartWindow;
	public UIButton unlockHeartBtn;
	public GameObject unlockHeartBtnBlocker;
	public UILabel labelHeartCost;

	public GameObject watchADWindow;
	public UILabel labelAskVideo;

	public GameObject gotGoldWindow;
	public UILabel labelgotGold;

	public GameObject guideWindow;
	public GameObject btnStartGame;

	public GameObject failWindow;

	private int rewardGold = 0;

	public void disableAllWindow ()
	{
		// Because every display method calls this first, each one also plays this sound.
		am.playSound (am.SFX_UnlockBtn);

		unlockPlayerWindow.SetActive (false);
		unlockHeartWindow.SetActive (false);
		watchADWindow.SetActive (false);
		gotGoldWindow.SetActive (false);
		guideWindow.SetActive (false);
		failWindow.SetActive (false);

		this.gameObject.SetActive (false);
		btnStartGame.SetActive (true);
	}

	public void showFailWindow ()
	{
		disableAllWindow ();
		failWindow.SetActive (true);
	}

	public void displayUnlockWindow (PlayerObject.PlayerObjID pID)
	{
		disableAllWindow ();
		unlockPlayerWindow.SetActive (true);
		this.gameObject.SetActive (true);
		btnStartGame.SetActive (false);

		PlayerObject p = PlayerObject.getPlayerObjectByID (pID);

		currentPID = pID;
		playerSprite.spriteName = p.spriteName;

		labelPlayerName.text = Localization.Get (currentPID.ToString ());
		labelCost.text = p.cost.ToString ();

		int currentGold = GlobatData.GetDBInt ("dcg");
		// When gold is short, for example 80 against a cost of 100, the button is disabled and the
		// blocker covers it.
		if (currentGold < p.cost) {
			unlockBtn.isEnabled = false; 
			unlockBtnBlocker.SetActive (true);
		} else {
			unlockBtn.isEnabled = true; 
			unlockBtnBlocker.SetActive (false);
		}
	}

	public void unlockPlayerCharacter ()
	{
		PlayerObject p = PlayerObject.getPlayerObjectByID (currentPID);
		playerSelectMenu.gameCTL.addGold (-p.cost);

		GlobatData.SetUnlock (currentPID);

		playerSelectMenu.pressArrow ();
		playerSelectMenu.updatePlayerCharacterDisplay (currentPID, true);

		disableAllWindow ();

		am.playSound (am.SFX_BuyUnlock);
	}

	public void displayHeartUnlockWindow ()
	{
		// Ignored while the panel is already open, so a window that is showing is not replaced.
		if (this.gameObject.activeSelf) {
			return;
		}

		Debug.Log ("displayHeartUnlockWindow");
		disableAllWindow ();
		unlockHeartWindow.SetActive (true);
		this.gameObject.SetActive (true);
		btnStartGame.SetActive (false);

		int currentLevel = GlobatData.GetDBInt ("del");
		// Costs are indexed by the current heart level "del", giving the price of the next level.
		labelHeartCost.text = GlobatData.HeartLevelUpCost [currentLevel].ToString ();

		int currentGold = GlobatData.GetDBInt ("dcg");
		if (currentGold < GlobatData.HeartLevelUpCost [currentLevel]) {
			unlockHeartBtn.isEnabled = false; 
			unlockHeartBtnBlocker.SetActive (true);
		} else {
			unlockHeartBtn.isEnabled = true; 
			unlockHeartBtnBlocker.SetActive (false);
		}
	}

	public void unlockHeart ()
	{
		int currentLevel = GlobatData.GetDBInt ("del");
		// Gold is spent, the level rises by one and the hearts are redrawn full at the new level.
		playerSelectMenu.gameCTL.addGold (-GlobatData.HeartLevelUpCost [currentLevel]);

		GlobatData.AddDBInt ("del", 1);

		playerSelectMenu.gameCTL.updateHeartDisplay (true);

		disableAllWindow ();

		am.playSound (am.SFX_BuyUnlock);
	}

	public void displayGuideWindow ()
	{
		Debug.Log ("displayHeartUnlockWindow");
		disableAllWindow ();
		guideWindow.SetActive (true);
		this.gameObject.SetActive (true);
		btnStartGame.SetActive (false);
	}

	public void displayADWindow (int gold)
	{
		Debug.Log ("displayADWindow");
		disableAllWindow ();

		// The amount is kept so that displayRewardWindow can show it after the video.
		rewardGold = gold;
		string message = Localization.Get ("WatchADMsg");
		message = message.Replace ("<value>", rewardGold.ToString ());
		labelAskVideo.text = message;
		watchADWindow.SetActive (true);
		this.gameObject.SetActive (true);
		btnStartGame.SetActive (false);
	}

	public void displayRewardWindow ()
	{
		Debug.Log ("displayRewardWindow");
		disableAllWindow ();

		labelgotGold.text = rewardGold.ToString ();
		gotGoldWindow.SetActive (true);
		this.gameObject.SetActive (true);
		btnStartGame.SetActive (false);
	}

}
