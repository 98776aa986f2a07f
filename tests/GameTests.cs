/*
 * Drives the scene that example/ builds through text commands such as click, press, release, key,
 * tap, frames and show, then checks the captured console text and the objects' state. Each test
 * gets a new instance, so the constructor's fresh Scene and cleared flag start every test from the
 * title screen. Run is the one way commands reach the scene and returns only what they printed.
 * The helpers skip the menus where a test needs a set-up state: they spawn chosen enemies, move
 * the player, aim taps at objects and call non-public methods. PlayerPrefs keys such as dcg
 * (gold), del (earth hearts) and dhs (best score) are set or read directly to arrange and check
 * stored data.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using EID = EnemyObject.EnemyObjID;
using PID = PlayerObject.PlayerObjID;

// The engine's state is static: tests run one at a time, each from a fresh scene.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Plays the scene that example/ builds, through its typed commands, as a user would.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Shared by standard output and standard error, so Debug.Log lines and the [sound], [effect]
	/// and [open] lines end up in one string in the order they were printed.
	/// </summary>
	readonly StringWriter output = new StringWriter ();
	readonly Scene s;
	ctl_Game game => s.game;

	public GameTests ()
	{
		// Both streams are redirected before the Scene is built, so nothing it prints at start-up
		// escapes the buffer.
		Console.SetOut (output);
		Console.SetError (output);
		// The flag is static and the title test expects it to be true after start-up, so it is
		// cleared here for each new scene to set it again.
		GV.gGCIsInit = false;
		s = new Scene ();
	}

	/// <summary>
	/// The buffer is emptied first, so the returned text holds only what these commands printed.
	/// This is why results such as Fall () + Run ("show") can be joined without earlier output
	/// leaking in.
	/// </summary>
	string Run (params string[] commands)
	{
		output.GetStringBuilder ().Clear ();
		foreach (string c in commands)
			s.Command (c);
		return output.ToString ();
	}

	/// <summary>Starts a run as pID, as if it had been bought before.</summary>
	void Play (PID pID)
	{
		// Marking the character as unlocked makes its slot show Play rather than Unlock. The slot
		// number is the enum value plus one, so a value of 0 clicks slot1.
		GlobatData.SetUnlock (pID);
		s.menu.pressArrow ();
		Run ("click slot" + ((int)pID + 1), "click play");
	}

	/// <summary>One hop, then the player falls out at the bottom.</summary>
	string Fall () => Run ("press right", "frames 1", "release right", "frames 200");

	/// <summary>
	/// The new enemy is taken to be the last entry of enemyObjectList, and its obj_Enemy's
	/// sub-object is returned, because that is what the tests tap, place the player on and inspect.
	/// </summary>
	obj_EnemySubObj Spawn (EID id)
	{
		game.enemyPrefab.SpawnMe (game.gRoot, id);
		return game.enemyObjectList.Last ().GetComponent<obj_Enemy> ().mySubObject;
	}

	/// <summary>
	/// z is 0 because the box colliders compare only x and y.
	/// </summary>
	void PlacePlayer (float x, float y) => game.playerSprite.localPosition = new Vector3 (x, y, 0);

	/// <summary>
	/// Copies the target's world position into the player's local position, so the next frame's
	/// overlap check can pair the two boxes.
	/// </summary>
	void PlacePlayerOn (Component c) => game.playerSprite.localPosition = c.transform.position;

	/// <summary>
	/// The camera treats screen points as scene positions, and Raycast picks the enabled box that
	/// contains the point (the lowest z wins), so tapping at the object's x and y aims straight at
	/// it.
	/// </summary>
	string Tap (Component c) => Run ("tap " + c.transform.position.x + " " + c.transform.position.y);

	/// <summary>
	/// Finds an instance method that is not public and calls it with no arguments; if the name is
	/// not found, GetMethod returns null and the call throws.
	/// </summary>
	static void CallPrivate (object target, string method) =>
		target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke (target, null);

	/// <summary>
	/// Matches by object name. The null check skips entries that no longer count as live.
	/// </summary>
	int Count (string prefabName) => game.enemyObjectList.Count (o => o != null && o.name == prefabName);

	// ---- what a player does ----
	// Enemies are met within 50 frames of the start, before the run spawns its own.

	[Fact]
	public void Title_StoresDefaultsAndShowsHeartsGoldHighScoreGuideAndSignsIn ()
	{
		// On the title screen, del is stored as 3, and the six heart slots show three empty and
		// three locked.
		string show = Run ("show");
		Assert.Equal (3, GlobatData.GetDBInt ("del"));
		Assert.Contains ("hearts: empty empty empty locked locked locked", show);
		Assert.Contains ("gold: 0", show);
		Assert.Contains ("highScore: Best: 0", show);
		Assert.Contains ("music: title", show);
		Assert.True (game.firstGuide.activeSelf);
		Assert.True (GV.gGCIsInit);
	}

	[Fact]
	public void Select_ShowsTheCharacterWithPlayOrUnlock ()
	{
		// Selecting a locked slot shows its name and the Unlock button, but gPlayer stays on Sunny
		// until the character is bought.
		string show = Run ("click slot2", "show");
		Assert.Contains ("playerName: Cloud", show);
		Assert.Contains ("slot2 cloud (locked)", show);
		Assert.True (game.btnUnlick.activeSelf && !game.btnPlay.activeSelf);
		Assert.Equal (PID.POID_SUNNY, game.gPlayer.pID);
		Run ("click slot1");
		Assert.True (game.btnPlay.activeSelf && !game.btnUnlick.activeSelf);
	}

	[Fact]
	public void Unlock_BuysTheCharacterForGold ()
	{
		// Worked cost: 60 gold minus the price leaves 10, so Cloud costs 50.
		PlayerPrefs.SetInt ("dcg", 60);
		string show = Run ("click slot2", "click unlock", "click buy", "show");
		Assert.Contains ("gold: 10", show);
		Assert.Contains ("slot2 cloud,", show);
		Assert.True (GlobatData.GetUnlock (PID.POID_CLOUD));
		Assert.Equal (PID.POID_CLOUD, game.gPlayer.pID);
		Assert.True (game.btnPlay.activeSelf);
	}

	[Fact]
	public void Heart_BuysAnEarthHeartForGold ()
	{
		// Worked cost: 150 leaves 50, so a heart costs 100, and del rises from 3 to 4.
		PlayerPrefs.SetInt ("dcg", 150);
		string show = Run ("click heart", "click buy", "show");
		Assert.Equal (4, GlobatData.GetDBInt ("del"));
		Assert.Contains ("gold: 50", show);
		Assert.Contains ("hearts: empty empty empty empty locked locked", show);
	}

	[Fact]
	public void Start_SwitchesPanelsAndMusicAndReportsTheBestScore ()
	{
		string log = Run ("click play", "frames 55", "show");
		Assert.Contains ("open: panelGamePlay", log);
		Assert.Contains ("[sound] SFX_GameStart", log);
		Assert.Contains ("music: combat", log);
		Assert.Contains ("[GC] ReportScore : True", log);
	}

	[Fact]
	public void Hop_MovesThePlayerAndHidesTheFirstGuide ()
	{
		// A hop moves the player off its start at y -300, hides the first guide and stores dfg as
		// 1.
		Run ("click play", "press right", "frames 10", "release right");
		Vector3 p = game.playerSprite.localPosition;
		Assert.True (p.x > 0 && p.y > -300);
		Assert.False (game.firstGuide.activeSelf);
		Assert.Equal (1, GlobatData.GetDBInt ("dfg"));
		// LeftArrow is a key press that lasts for one frame, and it turns the horizontal velocity
		// negative.
		Run ("key LeftArrow", "frames 1");
		Assert.True (game.playerObjectRigidbody.velocity.x < 0);
	}

	[Fact]
	public void Enemies_SpawnInARunAndFall ()
	{
		// Sixty frames are enough for the run to spawn its first and only enemy, which then falls.
		Run ("click play", "frames 60");
		obj_EnemySubObj e = Engine.Live<obj_EnemySubObj> ().Single ();
		float y = e.transform.position.y;
		Run ("frames 10");
		Assert.True (e.transform.position.y < y);
	}

	[Fact]
	public void EnemyTypes_SweepFlashFadeAndDrop ()
	{
		// No run is started, so only these five enemies are on the field.
		obj_EnemySubObj cut = Spawn (EID.EOID_CUT), thunder = Spawn (EID.EOID_THUNDER), eye = Spawn (EID.EOID_EYE);
		Spawn (EID.EOID_FBOOKS);
		Spawn (EID.EOID_CTHULHU);
		// The thunder enemy plays its sound and shows its bolt on the very first frame.
		Assert.Contains ("SFX_CloudLighting", Run ("frames 1"));
		Assert.True (thunder.thunderObj.activeSelf);
		float x = cut.transform.localPosition.x;
		Run ("frames 110");
		Assert.NotEqual (x, cut.transform.localPosition.x);
		Assert.True (eye.mySprite.alpha < 1f);
		// like and skull objects are counted by name as what the other spawned enemies left
		// behind.
		Assert.True (Count ("like") >= 2);
		Assert.Equal (1, Count ("skull"));
	}

	[Fact]
	public void Volume_ShootsOneWifiBullet ()
	{
		Spawn (EID.EOID_VOLUME);
		Run ("frames 255");
		Assert.Equal (1, Count ("wifi"));
	}

	[Fact]
	public void Hit_TapsDamageThenKillAndScore ()
	{
		// The cut enemy takes two taps. The first sets HP to 1 and changes its sprite, and the
		// second destroys it and adds 2 to the score.
		Play (PID.POID_HAND);
		obj_EnemySubObj cut = Spawn (EID.EOID_CUT);
		Run ("frames 1");
		Tap (cut);
		Assert.Equal (1, cut.myProfile.myHP);
		Assert.Equal ("cut_1", cut.mySprite.spriteName);
		string log = Tap (cut);
		Assert.True (cut == null);
		Assert.Equal ("2", game.labelScore.text);
		Assert.Contains ("SFX_Explode", log);
	}

	[Fact]
	public void Earth_LandingEnemyCostsAHeart ()
	{
		// Steps one frame at a time, for at most 400 frames, until the bug is gone. Landing costs
		// one of the three hearts.
		obj_EnemySubObj bug = Spawn (EID.EOID_BUG);
		for (int i = 0; i < 400 && bug != null; i++)
			Run ("frames 1");
		Assert.Contains ("hearts: full full empty - - -", Run ("show"));
	}

	[Fact]
	public void Gold_CoinsArePickedUpByThePlayer ()
	{
		// Repeats at most ten times until gold is stored. Each try waits 30 frames for the coin to
		// appear and then moves the player onto the bug.
		Play (PID.POID_FISH);
		for (int i = 0; i < 10 && GlobatData.GetDBInt ("dcg") == 0; i++) {
			// Still above the portals, which would move the player away from the coins.
			obj_EnemySubObj bug = Spawn (EID.EOID_BUG);
			Run ("frames 30");
			PlacePlayerOn (bug);
			Run ("frames 30");
		}
		Assert.True (GlobatData.GetDBInt ("dcg") > 0);
		Assert.Equal (GlobatData.GetDBInt ("dcg").ToString (), game.labelGold.text);
	}

	[Fact]
	public void Traps_AndTheThunderBoltFailThePlayer ()
	{
		Run ("click play");
		obj_EnemySubObj thunder = Spawn (EID.EOID_THUNDER);
		Run ("frames 40");
		PlacePlayerOn (thunder);
		Run ("frames 1");
		Assert.True (game.failAskWindow.activeSelf);

		Run ("click replay");
		obj_EnemySubObj cthulhu = Spawn (EID.EOID_CTHULHU);
		Run ("frames 40");
		// putSkull is called directly so the trap exists at once, without waiting for it.
		CallPrivate (cthulhu, "putSkull");
		PlacePlayerOn (cthulhu);
		Run ("frames 1");
		Assert.True (game.failAskWindow.activeSelf);
	}

	[Fact]
	public void Fail_ShowsAMessageAndKeepsTheRecord ()
	{
		Run ("click play");
		obj_EnemySubObj bug = Spawn (EID.EOID_BUG);
		Run ("frames 40");
		PlacePlayerOn (bug);
		// Touching the bug scores it before Fall ends the run. The best score is shown as that
		// score, and the fail text must be a line from Localization.csv rather than its FAIL_MSG
		// key.
		string log = Fall () + Run ("show");
		Assert.Contains ("open: panelGamePlay, failWindow", log);
		Assert.Contains ("SFX_PlayerExplode", log);
		Assert.NotEqual ("0", game.labelScore.text);
		Assert.Contains ("highScore: Best: " + game.labelScore.text, log);
		Assert.Contains (game.failMessage.text, File.ReadAllText (Path.Combine (AppContext.BaseDirectory, "Resources", "Localization.csv")));
		Assert.DoesNotContain ("FAIL_MSG", game.failMessage.text);
	}

	[Fact]
	public void Replay_StartsAgainAndMenuGoesBack ()
	{
		Run ("click play");
		Fall ();
		string show = Run ("click replay", "show");
		Assert.Contains ("open: panelGamePlay\n", show);
		// Replay puts the player back at (0, -300, 0).
		Assert.Contains ("player: POID_SUNNY at (0.0, -300.0, 0.0)", show);
		Fall ();
		show = Run ("click menu", "show");
		Assert.Contains ("open: panel_UI\n", show);
		Assert.Contains ("music: title", show);
	}

	[Fact]
	public void Leaderboard_ShowsTheReportedBestAndMoreAppsOpensTheStore ()
	{
		// dhs holds the best score, which the leaderboard prints under its ID.
		PlayerPrefs.SetInt ("dhs", 4242);
		Run ("click play");
		Fall ();
		string log = Run ("click menu", "click leaderboard", "click moreapps");
		Assert.Contains ("LEADERBOARD_ID_PLACEHOLDER: 4242", log);
		Assert.Contains ("[open] market://", log);
	}

	[Fact]
	public void Pause_FreezesContinuesAndExits ()
	{
		// Escape pauses the game. The player's y stays the same for 20 frames, and after continue
		// it changes again.
		Run ("click play", "press right", "frames 3", "release right", "key Escape");
		Vector3 p = game.playerSprite.localPosition;
		Assert.Contains ("pauseMenu", Run ("frames 20", "show"));
		Assert.Equal (p.y, game.playerSprite.localPosition.y);
		Run ("click continue", "frames 1");
		Assert.False (game.pauseMenu.activeSelf);
		Assert.NotEqual (p.y, game.playerSprite.localPosition.y);
		Run ("key Escape", "click exit");
		Assert.True (s.quit);
	}

	[Fact]
	public void Guide_OpensAndAnyPopupCloses ()
	{
		// An open guide window leaves btnPlay inactive in the hierarchy until close.
		Assert.Contains ("guideWindow", Run ("click guide", "show"));
		Assert.False (game.btnPlay.activeInHierarchy);
		string show = Run ("click close", "show");
		Assert.DoesNotContain ("guideWindow", show);
		Assert.True (game.btnPlay.activeInHierarchy);
	}

	[Fact]
	public void Portal_MovesThePlayerToItsPair ()
	{
		Run ("click play");
		// This spot is inside a portal. After the hop the player comes out at an x between 240 and
		// 280.
		PlacePlayer (-335, 350);
		Run ("press right", "frames 3", "release right");
		float x = game.playerSprite.localPosition.x;
		Assert.InRange (x, 240, 280);
		// It lands inside the other portal, which does not send it back.
		Run ("frames 3");
		Assert.True (game.playerSprite.localPosition.x > x);
	}

	// ---- the rules those rest on ----

	[Fact]
	public void StoredData_RandomRangeDefaultsAndFreshProfiles ()
	{
		// Over 300 draws, rndValue (3, 1) yields exactly 1, 2 and 3, so both ends are included.
		// GameInit keeps gold that was already stored, and each profile lookup returns a new
		// profile with full HP.
		int[] seen = Enumerable.Range (0, 300).Select (_ => GlobatData.rndValue (3, 1)).Distinct ().OrderBy (v => v).ToArray ();
		Assert.Equal (new [] { 1, 2, 3 }, seen);
		PlayerPrefs.SetInt ("dcg", 77);
		GlobatData.GameInit ();
		Assert.Equal (77, GlobatData.GetDBInt ("dcg"));
		EnemyObject helmet = EnemyObject.getEnemyObjectByID (EID.EOID_HELMET);
		helmet.myHP = 0;
		Assert.Equal (3, EnemyObject.getEnemyObjectByID (EID.EOID_HELMET).myHP);
	}

	[Fact]
	public void Gold_IsKeptBetween0And9999 ()
	{
		// Gold is clamped: -5 from 0 gives 0, and 12000 gives 9999.
		game.addGold (-5);
		Assert.Equal ("0", game.labelGold.text);
		game.addGold (12000);
		Assert.Equal (9999, GlobatData.GetDBInt ("dcg"));
	}

	[Fact]
	public void EarthHearts_StayBetween0AndDelASupplyHealsAndNoneLeftEndsTheRun ()
	{
		Run ("click play");
		// Worked hearts: 3 minus 2 leaves 1, and the supply adds one within 80 frames, giving 2.
		// Damage of -5 refills only up to del, which is 3. Damage of 9 empties all hearts and ends
		// the run.
		game.damageEarth (2, null, null);
		game.putSupply ();
		Assert.Contains ("hearts: full full empty - - -", Run ("frames 80", "show"));
		game.damageEarth (-5, null, null);
		Assert.Contains ("hearts: full full full - - -", Run ("show"));
		game.damageEarth (9, null, null);
		Assert.Contains ("hearts: empty empty empty - - -", Run ("show"));
		Assert.True (game.failAskWindow.activeSelf);
	}

	[Fact]
	public void EnemyType_IsNeverPastWhatTheKillsUnlocked ()
	{
		Run ("click play");
		// Each addCurrentScore (0) call counts as a kill even though it adds 0 points. After 12
		// kills, 200 spawns use only three types, and after 60 kills, 300 spawns reach ten types.
		for (int i = 0; i < 12; i++)
			game.addCurrentScore (0);
		for (int i = 0; i < 200; i++)
			CallPrivate (game, "spawnEnemy");
		EID[] types = game.enemyObjectList.Select (o => o.GetComponent<obj_Enemy> ().mySubObject.myProfile.myID).Distinct ().OrderBy (t => t).ToArray ();
		Assert.Equal (new [] { EID.EOID_BUG, EID.EOID_CUT, EID.EOID_THUNDER }, types);
		for (int i = 0; i < 48; i++)
			game.addCurrentScore (0);
		for (int i = 0; i < 300; i++)
			CallPrivate (game, "spawnEnemy");
		Assert.Equal (10, game.enemyObjectList.Select (o => o.GetComponent<obj_Enemy> ().mySubObject.myProfile.myID).Distinct ().Count ());
	}

	[Fact]
	public void Windows_RefuseWhileGoldIsShortAndNeverOpenOverAnother ()
	{
		// Buying is refused with too little gold, and also once del is 6, even with 9999 gold. A
		// heart window does not open while the guide is open.
		Assert.Contains ("buy is disabled", Run ("click slot2", "click unlock", "click buy"));
		Assert.False (GlobatData.GetUnlock (PID.POID_CLOUD));
		Assert.Contains ("buy is disabled", Run ("click close", "click heart", "click buy"));
		Assert.Equal (3, GlobatData.GetDBInt ("del"));
		PlayerPrefs.SetInt ("del", 6);
		PlayerPrefs.SetInt ("dcg", 9999);
		Assert.Contains ("buy is disabled", Run ("click close", "click heart", "click buy"));
		Assert.Contains ("open: panel_UI, guideWindow\n", Run ("click close", "click guide", "click heart", "show"));
	}

	[Fact]
	public void Ads_Every3rdFailOffersTheRewardAndThe7thShowsAVideo ()
	{
		Run ("click play");
		// The reward offer appears on every third fail and must be dismissed with skip. The video
		// appears on the seventh fail only.
		for (int fail = 1; fail <= 7; fail++) {
			string log = Fall () + Run ("show");
			Assert.Equal (fail == 7, log.Contains ("[ad] video shown"));
			if (fail % 3 == 0) {
				Assert.Contains ("askVideo: Watch a video for 20 gold?", log);
				Run ("click skip");
			}
			Run ("click replay");
		}
		Fall ();
		Run ("click replay");
		Fall ();
		Run ("click replay");
		// Taking the offer after three more fails gives 20 gold and leaves the fail window open.
		// The reward reported afterwards is 30.
		string reward = Fall () + Run ("click watch", "click collect", "show");
		Assert.Contains ("[ad] rewardedVideo shown", reward);
		Assert.Contains ("gold: 20", reward);
		Assert.Contains ("failWindow", reward);
		Assert.Equal (30, GlobatData.getADRewardCoin ());
	}

	[Fact]
	public void Truck_KillsInOneRam ()
	{
		// The truck destroys the cthulhu enemy on contact, which scores 5.
		Play (PID.POID_TRUCK);
		obj_EnemySubObj cthulhu = Spawn (EID.EOID_CTHULHU);
		Run ("frames 40");
		PlacePlayerOn (cthulhu);
		Run ("frames 1");
		Assert.True (cthulhu == null);
		Assert.Equal ("5", game.labelScore.text);
	}

	[Fact]
	public void Tank_IsSparedByThunderAndTraps ()
	{
		// The tank survives the bolt, leaves the thunder enemy's HP at 1 and lets no skull appear
		// even when putSkull is forced.
		Play (PID.POID_TANK);
		obj_EnemySubObj thunder = Spawn (EID.EOID_THUNDER);
		Run ("frames 40");
		PlacePlayerOn (thunder);
		CallPrivate (thunder, "putSkull");
		Run ("frames 1");
		Assert.False (game.failAskWindow.activeSelf);
		Assert.Equal (1, thunder.myProfile.myHP);
		Assert.Equal (0, Count ("skull"));
	}

	[Fact]
	public void FadedEye_IgnoresHits ()
	{
		// The eye's HP stays 1 after the second tap, which is made once the eye has faded.
		Play (PID.POID_HAND);
		obj_EnemySubObj eye = Spawn (EID.EOID_EYE);
		Run ("frames 15");
		Tap (eye);
		Run ("frames 65");
		Tap (eye);
		Assert.Equal (1, eye.myProfile.myHP);
	}

	[Fact]
	public void Home_ReleasesPeopleInsteadOfDying ()
	{
		// Two taps hide the home enemy without destroying it and release its two people. The home
		// scores 0, and each person tapped scores 1.
		Play (PID.POID_HAND);
		obj_EnemySubObj home = Spawn (EID.EOID_HOME);
		Run ("frames 1");
		Tap (home);
		Tap (home);
		Assert.False (home.gameObject.activeSelf);
		Assert.True (home.myParent != null);
		Assert.True (home.people01.activeSelf && home.people02.activeSelf);
		Assert.Equal ("0", game.labelScore.text);
		Run ("frames 30");
		Tap (home.people01.transform);
		Assert.Equal ("1", game.labelScore.text);
	}

	[Fact]
	public void Edges_WrapAtTheSidesAndTheTopFails ()
	{
		// Hopping left from x -355 puts the player at x 350. A hop from y 635 fails the run.
		Run ("click play");
		PlacePlayer (-355, 0);
		Run ("press left", "frames 1", "release left");
		Assert.Equal (350f, game.playerSprite.localPosition.x);
		PlacePlayer (0, 635);
		Run ("press right", "frames 1");
		Assert.True (game.failAskWindow.activeSelf);
	}

	[Fact]
	public void Controller_FiresOnPressAndItsBulletHits ()
	{
		// The controller fires one bullet at the moment of the press, and within 60 frames that
		// bullet destroys the bug above it.
		Play (PID.POID_CONTROLLER);
		obj_EnemySubObj bug = Spawn (EID.EOID_BUG);
		Run ("frames 40");
		PlacePlayer (bug.transform.position.x, -300);
		Run ("press right", "release right");
		Assert.Equal (1, Count ("bullet"));
		Run ("frames 60");
		Assert.True (bug == null);
		Assert.Equal ("1", game.labelScore.text);
	}

	[Fact]
	public void Plane_FiresADoubleShotEachSecond ()
	{
		// Within 55 frames the plane has fired two bullets.
		Play (PID.POID_PLANE);
		Run ("frames 55");
		Assert.Equal (2, Count ("bullet"));
	}

	[Fact]
	public void Helicopter_DropsASupplyEvery5thKill ()
	{
		Play (PID.POID_HELICOPTER);
		// The supply appears on the fifth kill and not before.
		for (int kill = 1; kill <= 5; kill++) {
			game.addCurrentScore (1);
			Assert.Equal (kill == 5 ? 1 : 0, Count ("supply"));
		}
	}
}
