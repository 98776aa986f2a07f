/*
 * Runs one round of a jump-and-dodge game and the menus around it. Update spawns enemies on a
 * random timer, adds extra spawns as kills rise and fires paired shots for the plane character.
 * FixedUpdate turns held buttons or latched arrow keys into sideways velocity plus an upward push,
 * and LateUpdate wraps the player across the side edges and calls playerFail at the top or bottom.
 * startGame and playerFail open and close a round through fIsGameStart, which gates spawning,
 * movement and item drops. Gold, high score and heart level are stored as GlobatData keys, and ads
 * are offered after some failures, with HandleShowResult resetting the failure count.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections.Generic;

public class ctl_Game : MonoBehaviour
{
	public audioManager am;
	public GameObject gRoot;
	public ctl_MessageWindow msgCTL;

	public Transform enemyEdgeRight;
	public Transform enemyEdgeLeft;
	public Transform enemyEdgeBottom;

	public Transform playerEdgeTop;
	public Transform playerEdgeLeft;
	public Transform playerEdgeRight;
	public Transform playerEdgeBottom;
	public Rigidbody playerObjectRigidbody;
	public float gravityValue = 0.5f;

	public obj_Enemy enemyPrefab;

	private bool fIsJumpStart = false;

	private float ENEMY_SPAWN_INTERVAL = 1.0f;
	/// <summary>
	/// Time since the last spawn. It is compared with ENEMY_SPAWN_INTERVAL, which starts at 1 s and
	/// is re-rolled after each spawn.
	/// </summary>
	private float CURRENT_ENEMY_COUNTDOWN = 0.0f;

	/// <summary>
	/// Fixed at one second, and its countdown only advances while a round runs with the plane
	/// character, so the plane fires one pair of bullets per second.
	/// </summary>
	private float PLANE_BULLET_INTERVAL = 1.0f;
	private float PLANE_BULLET_COUNTDOWN = 0.0f;

	/// <summary>
	/// A negative x mirrors the sprite to face the last jump direction; SUNNY uses these doubled to
	/// match the 2x body scale set in setPlayerInfo.
	/// </summary>
	Vector3 rightVector = new Vector3(1f, 1f, 1f);
	Vector3 leftVector = new Vector3(-1f, 1f, 1f);

	/// <summary>
	/// Multiplies every jump and fall force, so 1 leaves the character's own speeds unchanged.
	/// </summary>
	public int forceTest = 1;

	/// <summary>
	/// Read from playerSprite in Start and put back in playerFail, so each round starts from the
	/// same spot.
	/// </summary>
	private Vector3 playerOriginPos;

	private bool fIsGameStart = false;
	public GameObject panelGamePlay;

	private int currentScore = 0;

	private int killNumber = 0;
	/// <summary>
	/// Hearts left; resetGame sets it to the stored heart level "del", and damageEarth keeps it
	/// between 0 and that level.
	/// </summary>
	private int earthHP = 3;
	public UILabel labelScore;
	public UILabel labelGold;
	public obj_HPHeart[] heartArray;

	public GameObject panel_UI;
	public GameObject playerFade;

	public ctl_PlayerSelectMenu playerSelectMenu;
	public GameObject btnPlay;
	public GameObject btnUnlick;
	private int gUnlockCost = 0;
	public UILabel labelUnlock;

	/// <summary>
	/// Nothing in this class sets these, and unlike the key flags they are not cleared after a
	/// physics step, so a held button jumps on every FixedUpdate.
	/// </summary>
	public bool fIsRightBtnPress = false;
	public bool fIsLeftBtnPress = false;
	/// <summary>
	/// Latch a key-down from Update until the next FixedUpdate reads and clears it.
	/// </summary>
	private bool fIsRightKeyDown = false;
	private bool fIsLeftKeyDown = false;

	public List<GameObject> enemyObjectList = new List<GameObject>();
	public Transform playerSprite;

	public PlayerObject gPlayer;
	public GameObject ITEM_Gold;

	public GameObject ITEM_BULLET;
	public GameObject ITEM_SUPPLY;
	public GameObject TRAP_Skull;

	public GameObject BULLET_wifi;
	public GameObject BULLET_like;

	public GameObject EXPLODE_EFFECT;
	public GameObject PLAYER_EXPLODE_EFFECT;

	/// <summary>
	/// Failures since the last ad result: every 7th failure tries an interstitial, and every 3rd
	/// may offer a rewarded video.
	/// </summary>
	private int playerFailTimeForAd = 0;
	public bool fIsAlreadyShowAD = false;
	public bool fIsRewardAD = false;
	public UILabel labelHighScore;

	public GameObject failAskWindow;

	public UILabel failMessage;

	public GameObject bgm_title;
	public GameObject bgm_combat;

	public ParticleSystem earthExplodeEffect;

	public GameObject firstGuide;

	public GameObject pauseMenu;

	private void Awake ()
	{
		// GameInit runs here, before Start reads any stored values, and the hearts start fully
		// drawn.
		GlobatData.GameInit ();
		updateHeartDisplay (true);
	}

	void Start ()
	{
		addGold (0);

		// The guide window is shown only while the stored "dfg" value is 0.
		if (GlobatData.GetDBInt ("dfg") == 0) {
			firstGuide.SetActive (true);
		}

		playerOriginPos = playerSprite.localPosition;

		// Passing 0 makes updateHighScore load the stored best instead of saving one.
		updateHighScore (0);

		// The callback sets GV.gGCIsInit whatever success is; leaderBoardBtn and startGame read
		// only that flag before calling Play Games.
		GooglePlayGames.PlayGamesPlatform.Instance.localUser.Authenticate ((bool success) => {
			Debug.Log ("[GC] Authenticate : " + success);
			GV.gGCIsInit = true;
		});

		bgm_title.SetActive (true);
	}

	/// <summary>
	/// Zero is a sentinel: it reads and shows the stored "dhs", while any other value is saved
	/// first. For example, updateHighScore(42) stores 42 and shows the HIGH_SCORE text with
	/// "&lt;score&gt;" replaced by 42.
	/// </summary>
	private void updateHighScore (int score)
	{
		if (score == 0) {
			score = GlobatData.GetDBInt ("dhs");
		} else {
			GlobatData.SetDBInt ("dhs", score);
		}

		string mesg = Localization.Get ("HIGH_SCORE");
		mesg = mesg.Replace ("<score>", score.ToString ());
		labelHighScore.text = mesg;
	}

	/// <summary>
	/// setCurrentScore calls this as soon as the score passes the stored best, so the record is
	/// saved during the round, not at its end.
	/// </summary>
	private void breakRecord ()
	{
		updateHighScore (currentScore);
	}

	void Update ()
	{
		checkBackKey ();
		// A key-down lasts one frame, so it is kept here for the next physics step. None runs while
		// paused, so keys pressed then are not kept.
		if (Time.timeScale > 0) {
			fIsRightKeyDown |= Input.GetKeyDown (KeyCode.RightArrow);
			fIsLeftKeyDown |= Input.GetKeyDown (KeyCode.LeftArrow);
		}

		if (fIsGameStart) {
			CURRENT_ENEMY_COUNTDOWN += Time.deltaTime;
			if (CURRENT_ENEMY_COUNTDOWN > ENEMY_SPAWN_INTERVAL) {
				ENEMY_SPAWN_INTERVAL = GlobatData.rndValue (1, 3);
				CURRENT_ENEMY_COUNTDOWN = 0f;
				spawnEnemy ();

				// The thresholds stack: at 35 kills a tick gives 1 spawn plus three rolls that
				// each spawn when above 50, and past 100 kills it gives 3 sure spawns plus the
				// three rolls.
				if (killNumber > 10) {
					if (GlobatData.rndValue (1, 100) > 50) {
						spawnEnemy ();
					}
				}
				if (killNumber > 20) {
					if (GlobatData.rndValue (1, 100) > 50) {
						spawnEnemy ();
					}
				}
				if (killNumber > 30) {
					if (GlobatData.rndValue (1, 100) > 50) {
						spawnEnemy ();
					}
				}
				if (killNumber > 50) {
					spawnEnemy ();
				}
				if (killNumber > 100) {
					spawnEnemy ();
				}

			}

			if(gPlayer.pID == PlayerObject.PlayerObjID.POID_PLANE) {
				PLANE_BULLET_COUNTDOWN += Time.deltaTime;
				if (PLANE_BULLET_COUNTDOWN > PLANE_BULLET_INTERVAL) {
					PLANE_BULLET_COUNTDOWN = 0f;
					putDoubleBullet ();
				}
			}
		}
	}

	void FixedUpdate ()
	{
		if (fIsGameStart) {
			if (fIsRightBtnPress || fIsRightKeyDown) {
				fIsJumpStart = true;
				// Assigning velocity replaces all of it, including the fall speed, so each jump
				// starts from zero vertical speed before the upward force is added. With
				// speedLeftRight 30 the sideways speed is exactly 3. Right wins when both
				// directions are pressed.
				playerObjectRigidbody.velocity = Vector3.right * gPlayer.speedLeftRight / 10f;
				playerObjectRigidbody.AddForce (Vector3.up * gPlayer.speedUp * forceTest);

				am.playJumpSound (gPlayer.pID);

				if (gPlayer.pID == PlayerObject.PlayerObjID.POID_SUNNY) {
					playerSprite.localScale = rightVector * 2f;
				} else {
					playerSprite.localScale = rightVector;
				}
			} else if (fIsLeftBtnPress || fIsLeftKeyDown) {
				fIsJumpStart = true;
				playerObjectRigidbody.velocity = Vector3.left * gPlayer.speedLeftRight / 10f;
				playerObjectRigidbody.AddForce (Vector3.up * gPlayer.speedUp * forceTest);

				am.playJumpSound (gPlayer.pID);

				if (gPlayer.pID == PlayerObject.PlayerObjID.POID_SUNNY) {
					playerSprite.localScale = leftVector * 2f;
				} else {
					playerSprite.localScale = leftVector;
				}
			}
			else if (fIsJumpStart) {
				// After the first jump, any physics step without input adds an extra pull of
				// speedDown × 0.1 downward; before it the player gets no such pull.
				playerObjectRigidbody.AddForce (Vector3.down * gPlayer.speedDown * 0.1f * forceTest);
			}
		}
		// Cleared on every step, even outside a round, so presses made in menus do not carry into
		// the first step of play.
		fIsRightKeyDown = fIsLeftKeyDown = false;
	}

	/// <summary>
	/// Adds lift only: the sideways velocity, sprite facing and jump sound are left as they are. It
	/// still arms fIsJumpStart so the fall force starts.
	/// </summary>
	public void touchJump ()
	{
		fIsJumpStart = true;
		playerObjectRigidbody.AddForce (Vector3.up * gPlayer.speedUp * forceTest);
	}

	void LateUpdate ()
	{
		// The player reappears 10 units inside the opposite edge so the other check does not fire
		// at once. With edges at -300 and 300, x = -300 becomes 290.
		if (playerObjectRigidbody.transform.localPosition.x <= playerEdgeLeft.localPosition.x) {
			playerObjectRigidbody.transform.localPosition = new Vector3 (playerEdgeRight.localPosition.x - 10f, 
				playerObjectRigidbody.transform.localPosition.y, 
				playerObjectRigidbody.transform.localPosition.z
			);
		}
		if (playerObjectRigidbody.transform.localPosition.x >= playerEdgeRight.localPosition.x) {
			playerObjectRigidbody.transform.localPosition = new Vector3 (playerEdgeLeft.localPosition.x + 10f, 
				playerObjectRigidbody.transform.localPosition.y, 
				playerObjectRigidbody.transform.localPosition.z
			);
		}

		// check fail
		if (playerObjectRigidbody.transform.localPosition.y <= playerEdgeBottom.localPosition.y 
			|| playerObjectRigidbody.transform.localPosition.y >= playerEdgeTop.localPosition.y) {
			// Leaving through the top or bottom ends the round with the player explosion, unlike a
			// loss through earth damage.
			playerFail (true);
		}
	}

	public void setPlayerInfo (PlayerObject.PlayerObjID pID)
	{
		gPlayer = PlayerObject.getPlayerObjectByID (pID);
		playerObjectRigidbody.GetComponent<UISprite> ().spriteName = gPlayer.spriteName;
		if (pID == PlayerObject.PlayerObjID.POID_SUNNY) {
			// SUNNY's body is drawn at double size, matching the doubled facing vectors used in
			// FixedUpdate.
			playerObjectRigidbody.transform.localScale = Vector3.one * 2f;
		} else {
			playerObjectRigidbody.transform.localScale = Vector3.one * 1f;
		}
	}

	public void resetGame ()
	{
		// HP is refilled to the bought heart level. setCurrentScore(0) cannot trigger a record,
		// because 0 is never above the stored best.
		earthHP = GlobatData.GetDBInt ("del");
		updateHeartDisplay (false);

		killNumber = 0;
		setCurrentScore (0);
	}

	public void damageEarth (int damage, Transform t, Transform tSub)
	{
		Debug.Log ("damageEarth" + damage);
		// Negative damage heals. With level 3 and HP 3, damage -1 is clamped back to 3 but the
		// heal sound still plays. Damage 1 at HP 1 gives 0, which calls playerFail(false) and
		// plays the earth explosion instead of the player one.
		earthHP -= damage;
		if (earthHP < 0)
			earthHP = 0;
		if (earthHP > GlobatData.GetDBInt ("del"))
			earthHP = GlobatData.GetDBInt ("del");
		updateHeartDisplay (false);

		if (earthHP == 0) {
			playerFail (false);

			earthExplodeEffect.Play ();
			am.playSound (am.SFX_EarthExplode);
		} else if (damage > 0 && t != null && tSub != null) {
			putExplode (t, tSub);
		} else if (damage < 0) {
			am.playSound (am.SFX_HeartHeal);
		}
	}

	public void playerFail (bool isPlayExplode)
	{
		stopCombatBGM ();

		// The counter rises before the checks. On the 21st failure, a multiple of both 7 and 3,
		// the interstitial sets fIsAlreadyShowAD, and that blocks the rewarded offer further down.
		playerFailTimeForAd++;
		if (playerFailTimeForAd % 7 == 0 && GV.TEST_FLG_NO_PLAY_AD == false) {
			ShowNormalAd ();
			fIsAlreadyShowAD = true;
		}

		fIsJumpStart = false;
		fIsGameStart = false;
		playerObjectRigidbody.velocity = Vector3.zero;
		playerObjectRigidbody.isKinematic = true;

		if (isPlayExplode) {
			putPlayerExplode ();
		}

		playerSprite.localPosition = playerOriginPos;
		playerSprite.gameObject.SetActive (false);

		// Removes every enemy and item registered through addToObjList; the null check skips ones
		// Unity has already destroyed.
		foreach (GameObject obj in enemyObjectList) {
			if (obj != null) {
				Destroy (obj);
			}
		}
		enemyObjectList.Clear ();

		// message
		failMessage.text = Localization.Get ("FAIL_MSG_" + GlobatData.rndValue (1, GV.FAIL_MSG_NUMBER).ToString ("D3"));

		if (GV.TEST_FLG_NO_PLAY_AD == true) {
			failAskWindow.SetActive (true);
		} else if (playerFailTimeForAd % 3 == 0
		           && fIsAlreadyShowAD == false
		           && Advertisement.IsReady ("rewardedVideo")) {
			fIsRewardAD = false;
			msgCTL.displayADWindow (GlobatData.getADRewardCoin ());
		} else {
			failAskWindow.SetActive (true);
		}
	}

	private void spawnEnemy ()
	{
		EnemyObject.EnemyObjID[] TYPE_AVAILABLE = {
			EnemyObject.EnemyObjID.EOID_BUG,
			EnemyObject.EnemyObjID.EOID_CUT,
			EnemyObject.EnemyObjID.EOID_THUNDER,
			EnemyObject.EnemyObjID.EOID_EYE,
			EnemyObject.EnemyObjID.EOID_FBOOKS,
			EnemyObject.EnemyObjID.EOID_HELMET,
			EnemyObject.EnemyObjID.EOID_HOME,
			EnemyObject.EnemyObjID.EOID_FACE,
			EnemyObject.EnemyObjID.EOID_VOLUME,
			EnemyObject.EnemyObjID.EOID_CTHULHU
		};

		// One more enemy type becomes possible every 5 kills. For example, 12 kills gives level 2,
		// so the index is drawn by rndValue(0, 2); from 45 kills the cap at index 9 applies.
		int level = killNumber / 5;
		if (level > (TYPE_AVAILABLE.Length - 1)) {
			level = (TYPE_AVAILABLE.Length - 1);
		}
		enemyPrefab.SpawnMe (gRoot, TYPE_AVAILABLE [GlobatData.rndValue (0, level)]);
	}

	public void addToObjList (GameObject o)
	{
		enemyObjectList.Add (o);
	}

	public void addGold (int value)
	{
		// The total is kept between 0 and 9999 and saved back. Purchases pass negative values, and
		// Start passes 0 only to refresh the label.
		int currentGold = GlobatData.GetDBInt ("dcg");
		currentGold += value;
		if (currentGold > 9999)
			currentGold = 9999;
		if (currentGold < 0)
			currentGold = 0;

		GlobatData.SetDBInt ("dcg", currentGold);
		labelGold.text = currentGold.ToString ();
	}

	private void setCurrentScore (int score)
	{
		currentScore = score;
		labelScore.text = currentScore.ToString ();
		if (currentScore > GlobatData.GetDBInt ("dhs"))
			breakRecord ();
	}

	public void addCurrentScore (int score)
	{
		// Every call counts as a kill, which drives spawn counts and enemy types. The helicopter
		// drops a supply on every 5th kill.
		killNumber++;

		if (gPlayer.pID == PlayerObject.PlayerObjID.POID_HELICOPTER) {
			if (killNumber % 5 == 0) {
				putSupply ();
			}
		}

		currentScore += score;
		setCurrentScore (currentScore);
	}

	public void playBtnSwitch (bool sw, int cost)
	{
		// The cost is stored, and exactly one of the play and unlock buttons is shown.
		gUnlockCost = cost;
		if (sw) {
			btnPlay.SetActive (true);
			btnUnlick.SetActive (false);
		} else {
			btnPlay.SetActive (false);
			btnUnlick.SetActive (true);
		}
	}

	private void displayDeadWindow ()
	{

	}

	/// <summary>
	/// true resets each heart with initHeart; false redraws them for the current earthHP.
	/// </summary>
	public void updateHeartDisplay (bool isFull)
	{
		foreach (obj_HPHeart heart in heartArray) {
			if (isFull) {
				heart.initHeart ();
			} else {
				heart.updateHPDisplay (earthHP);
			}
		}
	}

	public void moreApp ()
	{
		Debug.Log ("Open GooglePlay link");
		Application.OpenURL ("market://details?id=com.example.moreapps");
	}

	public void menuBtn ()
	{
		failAskWindow.SetActive (false);
		panel_UI.SetActive (true);
		panelGamePlay.SetActive (false);
		playerFade.SetActive (false);
		updateHeartDisplay (true);

		bgm_title.SetActive (true);
	}

	public void leaderBoardBtn ()
	{
		if (GV.gGCIsInit) {
			GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI ();
		}
	}

	public void replayBtn ()
	{
		failAskWindow.SetActive (false);
		startGame ();
	}

	public void putBullet ()
	{
		if (!fIsGameStart)
			return;

		am.playSound (am.SFX_PlaneShot);
		// The bullet rises 3000 units over 4 s from the player's position and is registered so
		// that playerFail removes it.
		GameObject bullet = NGUITools.AddChild (gRoot, ITEM_BULLET);
		bullet.transform.localPosition = this.playerSprite.localPosition;
		bullet.GetComponent<TweenPosition> ().from = bullet.transform.localPosition;
		bullet.GetComponent<TweenPosition> ().to = new Vector3 (bullet.transform.localPosition.x, 
			                                          bullet.transform.localPosition.y + 3000f, 
			                                          bullet.transform.localPosition.z);
		bullet.GetComponent<TweenPosition> ().duration = 4f;
		bullet.GetComponent<TweenPosition> ().enabled = true;

		addToObjList (bullet);
	}

	public void putDoubleBullet ()
	{
		if (!fIsGameStart)
			return;

		am.playSound (am.SFX_PlaneShot);
		GameObject bullet1 = NGUITools.AddChild (gRoot, ITEM_BULLET);
		// The two bullets start 100 units to each side and drift another 100 outward as they rise.
		bullet1.transform.localPosition = new Vector3(this.playerSprite.transform.localPosition.x - 100f,
			this.playerSprite.transform.localPosition.y,
			this.playerSprite.transform.localPosition.z);
		bullet1.GetComponent<TweenPosition> ().from = bullet1.transform.localPosition;
		bullet1.GetComponent<TweenPosition> ().to = new Vector3 (bullet1.transform.localPosition.x - 100f, 
			bullet1.transform.localPosition.y + 3000f, 
			bullet1.transform.localPosition.z);
		bullet1.GetComponent<TweenPosition> ().duration = 4f;
		bullet1.GetComponent<TweenPosition> ().enabled = true;

		GameObject bullet2 = NGUITools.AddChild (gRoot, ITEM_BULLET);
		bullet2.transform.localPosition = new Vector3(this.playerSprite.transform.localPosition.x + 100f,
			this.playerSprite.transform.localPosition.y,
			this.playerSprite.transform.localPosition.z);
		bullet2.GetComponent<TweenPosition> ().from = bullet2.transform.localPosition;
		bullet2.GetComponent<TweenPosition> ().to = new Vector3 (bullet2.transform.localPosition.x + 100f, 
			bullet2.transform.localPosition.y + 3000f, 
			bullet2.transform.localPosition.z);
		bullet2.GetComponent<TweenPosition> ().duration = 4f;
		bullet2.GetComponent<TweenPosition> ().enabled = true;

		addToObjList (bullet1);
		addToObjList (bullet2);
	}

	public void putSupply ()
	{
		if (!fIsGameStart)
			return;

		am.playSound (am.SFX_DropSupply);
		GameObject supply = NGUITools.AddChild (gRoot, ITEM_SUPPLY);
		supply.transform.localPosition = this.playerSprite.localPosition;

		addToObjList (supply);
	}

	public void putExplode (Transform t, Transform tSub)
	{
		GameObject explode = NGUITools.AddChild (gRoot, EXPLODE_EFFECT);
		// The effect is placed at the sum of the two local positions and removed after 2 s.
		explode.transform.localPosition = t.localPosition + tSub.localPosition;

		am.playSound (am.SFX_Explode);

		Destroy (explode, 2f);
	}

	public void putPlayerExplode ()
	{
		GameObject explode = NGUITools.AddChild (gRoot, PLAYER_EXPLODE_EFFECT);
		explode.transform.localPosition = playerObjectRigidbody.transform.localPosition;

		am.playSound (am.SFX_PlayerExplode);

		Destroy (explode, 2f);
	}

	public void startGame ()
	{
		// Guards against a second start while a round runs; fIsAlreadyShowAD is cleared so the
		// rewarded offer becomes possible again.
		if (fIsGameStart) {
			return;
		}

		fIsAlreadyShowAD = false;

		resetGame ();
		playerSprite.gameObject.SetActive (true);
		fIsGameStart = true;
		playerObjectRigidbody.isKinematic = false;
		panel_UI.SetActive (false);
		panelGamePlay.SetActive (true);
		playerFade.SetActive (true);

		bgm_title.SetActive (false);
		am.playSound (am.SFX_GameStart);
		// Invoke finds the method by its name string, so renaming playCombatBGM silently stops the
		// combat music.
		Invoke ("playCombatBGM", 1f);

		if (GV.gGCIsInit) {
			GooglePlayGames.PlayGamesPlatform.Instance.ReportScore (
				GlobatData.GetDBInt ("dhs"), 
				GPGSIds.leaderboard_high_score, (bool success) => {
				Debug.Log ("[GC] ReportScore : " + success);
			});
		}
	}

	private void playCombatBGM ()
	{
		bgm_combat.SetActive (true);
	}

	private void stopCombatBGM ()
	{
		bgm_combat.SetActive (false);
	}

	public void ShowNormalAd ()
	{
		// Nothing is shown if the video is not ready.
		if (Advertisement.IsReady ("video")) {
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show ("video", options);
		}

	}

	public void ShowRewardedAd ()
	{
		if (Advertisement.IsReady ("rewardedVideo")) {
			fIsRewardAD = true;
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show ("rewardedVideo", options);
		} else {
			msgCTL.disableAllWindow ();
		}
	}

	void HandleShowResult (ShowResult result)
	{
		// Both ad kinds share this handler; fIsRewardAD decides whether a finished video opens the
		// reward window. Any result resets the failure counter, so the 7 and 3 cadence starts
		// again.
		switch (result) {
		case ShowResult.Finished:
			Debug.Log ("The ad was successfully shown.");
			if (fIsRewardAD) {
				msgCTL.displayRewardWindow ();
			}
			break;
		case ShowResult.Skipped:
			Debug.Log ("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError ("The ad failed to be shown.");
			break;
		}
		fIsRewardAD = false;

		playerFailTimeForAd = 0;
	}

	public void giveRewardGold ()
	{
		// The reward uses getADRewardCoin's value before addADRewardCoin is called.
		addGold (GlobatData.getADRewardCoin ());
		am.playSound (am.SFX_GotRewardGold);
		msgCTL.showFailWindow ();

		GlobatData.addADRewardCoin ();
	}

	public void continuePlay ()
	{
		pauseSwitch ();
	}

	public void exitGame ()
	{
		Application.Quit ();
	}

	private void checkBackKey ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			pauseSwitch ();
		}
	}

	private void pauseSwitch ()
	{
		am.playSound (am.SFX_Arrow);
		// Any scale other than 1 counts as paused and resumes to 1. While it is 0, FixedUpdate
		// stops and Update latches no keys.
		if (Time.timeScale == 1) {
			Time.timeScale = 0;
			if (GV.TEST_FLG_SCREEN_CAPTURE == false) {
				pauseMenu.SetActive (true);
			}
		} else {
			Time.timeScale = 1;
			if (GV.TEST_FLG_SCREEN_CAPTURE == false) {
				pauseMenu.SetActive (false);
			}
		}
	}

}
