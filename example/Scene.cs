// The host's part, as Unity would do it for the game: builds the scene (objects, every field the
// scripts read, prefabs under an inactive holder), then runs frames and delivers presses, keys,
// taps and clicks from typed commands.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Scene
{
	public readonly ctl_Game game;
	public readonly ctl_MessageWindow msg;
	public readonly ctl_PlayerSelectMenu menu;
	public readonly List<GameObject> windows = new List<GameObject> ();
	public readonly List<GameObject> buttons = new List<GameObject> ();
	readonly List<GameObject> jumpButtons = new List<GameObject> ();
	public bool quit;

	public Scene ()
	{
		// Comes before any object is made, so nothing this scene creates predates the reset of the
		// engine's static state.
		Engine.Reset ();
		// The quit command sets this too; frames stops early once it is true.
		Application.quitting += () => quit = true;
		Physics.gravity = new Vector3 (0, -300, 0);

		GameObject root = Make ("UI Root", null);
		UICamera.mainCamera = Add<Camera> (Make ("camera", root));
		game = Add<ctl_Game> (root);
		audioManager am = Add<audioManager> (Make ("audio", root));
		am.audioSource = Add<AudioSource> (am.gameObject);
		// Gives every public AudioClip field a clip named after the field, so played sounds can be
		// found in the log by that name, e.g. SFX_GameStart. SFX_Jump is an array, not an
		// AudioClip field, and is filled on the next line.
		foreach (FieldInfo f in typeof (audioManager).GetFields ().Where (f => f.FieldType == typeof (AudioClip)))
			f.SetValue (am, new AudioClip { name = f.Name });
		// Makes one clip per PlayerObjID name, ordered by the enum's values, because playJumpSound
		// indexes this array by (int)pID. Substring(5) drops the five-character prefix, so
		// POID_SUNNY gives SFX_Jump_SUNNY. A name shorter than five characters throws.
		am.SFX_Jump = Enum.GetNames (typeof (PlayerObject.PlayerObjID)).Select (n => new AudioClip { name = "SFX_Jump_" + n.Substring (5) }).ToArray ();
		game.am = am;
		game.bgm_title = Make ("bgm_title", root, active: false);
		game.bgm_combat = Make ("bgm_combat", root, active: false);
		game.labelGold = Label ("gold", root);
		game.labelHighScore = Label ("highScore", root);

		// earth hearts 1 to 6
		game.heartArray = new obj_HPHeart[6];
		for (int i = 0; i < 6; i++) {
			obj_HPHeart h = game.heartArray [i] = Add<obj_HPHeart> (Make ("heart" + (i + 1), root));
			h.myNumber = i + 1;
			h.heartContainer = Make ("container", h.gameObject);
			h.heartFull = Make ("full", h.heartContainer);
			h.lockObject = Make ("lock", h.heartContainer);
		}

		// title panel with the character select menu
		game.panel_UI = Window ("panel_UI", root, true);
		menu = game.playerSelectMenu = Add<ctl_PlayerSelectMenu> (game.panel_UI);
		menu.gameCTL = game;
		menu.am = am;
		menu.playerSprite = Add<UISprite> (Make ("character", game.panel_UI));
		menu.labelPlayerName = Label ("playerName", game.panel_UI);
		menu.slots = new playerSelectMenuSlot[10];
		for (int i = 0; i < menu.slots.Length; i++) {
			playerSelectMenuSlot s = menu.slots [i] = Add<playerSelectMenuSlot> (Make ("slot" + (i + 1), game.panel_UI));
			s.menuCTL = menu;
			s.myContainer = s.gameObject;
			s.myIcon = Add<UISprite> (Make ("icon", s.gameObject));
			s.myLock = Add<UISprite> (Make ("lock", s.gameObject));
			// Slots join buttons so click can reach them by name, e.g. "click slot2".
			buttons.Add (s.gameObject);
		}
		// Play and unlock share this parent, which the message window receives below as
		// btnStartGame.
		GameObject startButtons = Make ("startButtons", game.panel_UI);
		game.btnPlay = Button ("play", startButtons, game, "startGame");
		game.btnUnlick = Button ("unlock", startButtons, menu, "pressUnlock");
		Button ("leaderboard", game.panel_UI, game, "leaderBoardBtn");
		Button ("moreapps", game.panel_UI, game, "moreApp");

		// play panel and field
		game.panelGamePlay = Window ("panelGamePlay", root, false);
		game.labelScore = Label ("score", game.panelGamePlay);
		game.firstGuide = Window ("firstGuide", game.panelGamePlay, false);
		// Jump buttons stay out of buttons because they answer press and release, not click.
		foreach (bool right in new [] { false, true }) {
			ui_jumpBtn j = Add<ui_jumpBtn> (Make (right ? "right" : "left", game.panelGamePlay));
			j.gameCTL = game;
			j.isRightBtn = right;
			jumpButtons.Add (j.gameObject);
		}
		game.playerFade = Make ("playerFade", root, active: false);
		game.gRoot = Make ("field", root);
		game.enemyEdgeLeft = Make ("enemyEdgeLeft", game.gRoot, -300, 700).transform;
		game.enemyEdgeRight = Make ("enemyEdgeRight", game.gRoot, 300, 700).transform;
		game.enemyEdgeBottom = Make ("enemyEdgeBottom", game.gRoot, 0, -700).transform;
		game.playerEdgeTop = Make ("playerEdgeTop", game.gRoot, 0, 640).transform;
		game.playerEdgeBottom = Make ("playerEdgeBottom", game.gRoot, 0, -640).transform;
		game.playerEdgeLeft = Make ("playerEdgeLeft", game.gRoot, -360, 0).transform;
		game.playerEdgeRight = Make ("playerEdgeRight", game.gRoot, 360, 0).transform;
		// At 2000 wide, far past the player edges at ±360, it spans the whole field.
		Box (Make ("EdgeBottom", game.gRoot, 0, -600, tag: "EdgeBottom"), 2000, 40);
		game.earthExplodeEffect = Add<ParticleSystem> (Make ("earthExplode", game.gRoot, 0, -640));
		// Created inactive with the Player tag; show prints the player line only while it is
		// active.
		GameObject player = Make ("player", game.gRoot, 0, -300, false, "Player");
		game.playerObjectRigidbody = Add<Rigidbody> (player);
		// Kinematic and without gravity, so the -300 gravity above does not move it unless a
		// script changes these.
		game.playerObjectRigidbody.useGravity = false;
		game.playerObjectRigidbody.isKinematic = true;
		game.playerSprite = player.transform;
		Add<UISprite> (player);
		Box (player, 80, 80);
		// Each portal names the other as its exit, so both links must be set.
		obj_EdgeLeftRight portalA = Portal ("portalA", -250), portalB = Portal ("portalB", 250);
		portalA.anotherPortal = portalB.transform;
		portalB.anotherPortal = portalA.transform;

		// windows: fail, pause, and the popups of the message window
		game.failAskWindow = Window ("failWindow", root, false);
		game.failMessage = Label ("failMessage", game.failAskWindow);
		Button ("replay", game.failAskWindow, game, "replayBtn");
		Button ("menu", game.failAskWindow, game, "menuBtn");
		game.pauseMenu = Window ("pauseMenu", root, false);
		Button ("continue", game.pauseMenu, game, "continuePlay");
		Button ("exit", game.pauseMenu, game, "exitGame");

		msg = game.msgCTL = Add<ctl_MessageWindow> (Make ("messageWindow", root, active: false));
		msg.am = am;
		msg.playerSelectMenu = menu;
		msg.btnStartGame = startButtons;
		msg.failWindow = game.failAskWindow;
		Button ("heart", game.panel_UI, msg, "displayHeartUnlockWindow");
		Button ("guide", game.panel_UI, msg, "displayGuideWindow");
		msg.unlockPlayerWindow = Window ("unlockPlayerWindow", msg.gameObject, false);
		msg.labelCost = Label ("unlockCost", msg.unlockPlayerWindow);
		msg.labelPlayerName = Label ("unlockName", msg.unlockPlayerWindow);
		msg.playerSprite = Add<UISprite> (Make ("unlockCharacter", msg.unlockPlayerWindow));
		// Kept as a UIButton so its isEnabled can be read; click and show report it when disabled.
		msg.unlockBtn = Button ("buy", msg.unlockPlayerWindow, msg, "unlockPlayerCharacter").GetComponent<UIButton> ();
		msg.unlockBtnBlocker = Make ("blocker", msg.unlockPlayerWindow);
		Button ("close", msg.unlockPlayerWindow, msg, "disableAllWindow");
		msg.unlockHeartWindow = Window ("unlockHeartWindow", msg.gameObject, false);
		msg.labelHeartCost = Label ("heartCost", msg.unlockHeartWindow);
		msg.unlockHeartBtn = Button ("buy", msg.unlockHeartWindow, msg, "unlockHeart").GetComponent<UIButton> ();
		msg.unlockHeartBtnBlocker = Make ("blocker", msg.unlockHeartWindow);
		Button ("close", msg.unlockHeartWindow, msg, "disableAllWindow");
		msg.watchADWindow = Window ("watchADWindow", msg.gameObject, false);
		msg.labelAskVideo = Label ("askVideo", msg.watchADWindow);
		Button ("watch", msg.watchADWindow, game, "ShowRewardedAd");
		Button ("skip", msg.watchADWindow, msg, "showFailWindow");
		msg.gotGoldWindow = Window ("gotGoldWindow", msg.gameObject, false);
		msg.labelgotGold = Label ("gotGold", msg.gotGoldWindow);
		Button ("collect", msg.gotGoldWindow, game, "giveRewardGold");
		msg.guideWindow = Window ("guideWindow", msg.gameObject, false);
		Button ("close", msg.guideWindow, msg, "disableAllWindow");

		// prefabs, copied by NGUITools.AddChild
		GameObject prefabs = Make ("prefabs", root, active: false);
		obj_Enemy enemy = game.enemyPrefab = Add<obj_Enemy> (Make ("enemy", prefabs));
		enemy.gameCTL = game;
		// Disabled until started; when it finishes it calls MoveDone by name.
		enemy.myMovePos = Tween<TweenPosition> (enemy.gameObject, UITweener.Style.Once, 1f, "MoveDone", false);
		obj_EnemySubObj sub = enemy.mySubObject = Add<obj_EnemySubObj> (Make ("sub", enemy.gameObject));
		sub.myParent = enemy;
		sub.gameCTL = game;
		sub.mySprite = Add<UISprite> (sub.gameObject);
		sub.mySprite.width = 80;
		Box (sub.gameObject, 80, 80);
		enemy.myMovePosSub = Tween<TweenPosition> (sub.gameObject, UITweener.Style.PingPong, 4f, null, false);
		// Fades the sub object's alpha to 0 and back.
		Tween<TweenAlpha> (sub.gameObject, UITweener.Style.PingPong, 2f, null, false).to = 0f;
		enemy.myScaleSub = Tween<TweenScale> (sub.gameObject, UITweener.Style.PingPong, 1f, null, false);
		sub.thunderObj = Make ("thunder", sub.gameObject, active: false);
		sub.people01 = People (enemy, -120);
		sub.people02 = People (enemy, 120);
		game.ITEM_Gold = Item ("gold", prefabs, obj_Item.ItemID.ITEM_GOLD, 40, false);
		game.ITEM_BULLET = Item ("bullet", prefabs, obj_Item.ItemID.ITEM_BULLET, 30, true);
		game.ITEM_BULLET.tag = "PlayerBullet";
		Tween<TweenPosition> (game.ITEM_BULLET, UITweener.Style.Once, 4f, "MoveDone", false);
		game.ITEM_SUPPLY = Item ("supply", prefabs, obj_Item.ItemID.ITEM_SUPPLY, 60, true);
		Add<Rigidbody> (game.ITEM_SUPPLY);
		game.TRAP_Skull = Trap ("skull", prefabs, obj_Trap.TrapID.TPID_SKULL);
		game.BULLET_wifi = Trap ("wifi", prefabs, obj_Trap.TrapID.BULLET_WIFI);
		Add<Rigidbody> (game.BULLET_wifi);
		game.BULLET_like = Trap ("like", prefabs, obj_Trap.TrapID.BULLET_LIKE);
		Add<Rigidbody> (game.BULLET_like);
		foreach (string name in new [] { "explode", "playerExplode" }) {
			GameObject e = Make (name, prefabs);
			Add<UISprite> (e);
			// Grows from half size. It is enabled, so it runs as soon as a copy is active.
			Tween<TweenScale> (e, UITweener.Style.Once, 0.5f, null, true).from = Vector3.one * 0.5f;
			if (name == "explode")
				game.EXPLODE_EFFECT = e;
			else
				game.PLAYER_EXPLODE_EFFECT = e;
		}

		// the engine loads the scene: Awake, Start and the first frame
		Engine.Frame ();
	}

	static GameObject Make (string name, GameObject parent, float x = 0, float y = 0, bool active = true, string tag = "Untagged")
	{
		var g = new GameObject (name) { tag = tag };
		g.transform.parent = parent?.transform;
		// Set after parenting, so x and y are relative to the parent.
		g.transform.localPosition = new Vector3 (x, y, 0);
		// Activation comes last, once name, tag, parent and position are in place.
		g.SetActive (active);
		return g;
	}

	static T Add<T> (GameObject g) where T : Component, new()
	{
		return g.AddComponent<T> ();
	}

	static UILabel Label (string name, GameObject parent)
	{
		return Add<UILabel> (Make (name, parent));
	}

	static BoxCollider Box (GameObject g, float w, float h, bool enabled = true)
	{
		BoxCollider c = Add<BoxCollider> (g);
		c.size = new Vector3 (w, h, 1);
		c.enabled = enabled;
		return c;
	}

	static T Tween<T> (GameObject g, UITweener.Style style, float duration, string callWhenFinished, bool enabled) where T : UITweener, new()
	{
		T t = Add<T> (g);
		t.style = style;
		t.duration = duration;
		t.callWhenFinished = callWhenFinished;
		t.enabled = enabled;
		return t;
	}

	GameObject Window (string name, GameObject parent, bool active)
	{
		GameObject w = Make (name, parent, active: active);
		// Registered so show can list the open ones.
		windows.Add (w);
		return w;
	}

	GameObject Button (string name, GameObject parent, MonoBehaviour target, string method)
	{
		GameObject b = Make (name, parent);
		// This delegate is onClick[0], the one Find matches by method name.
		Add<UIButton> (b).onClick.Add (new EventDelegate (target, method));
		buttons.Add (b);
		return b;
	}

	obj_EdgeLeftRight Portal (string name, float x)
	{
		obj_EdgeLeftRight p = Add<obj_EdgeLeftRight> (Make (name, game.gRoot, x, 350));
		p.gameCTL = game;
		p.isTeleportEnable = true;
		Box (p.gameObject, 60, 160);
		return p;
	}

	/// <summary>Hidden under the enemy until HOME falls; it then hops aside and becomes hittable.</summary>
	GameObject People (obj_Enemy enemy, float x)
	{
		obj_People p = Add<obj_People> (Make ("people", enemy.gameObject, active: false));
		p.gameCTL = game;
		p.myParent = enemy;
		Add<UISprite> (p.gameObject);
		Box (p.gameObject, 40, 40, false);
		// Enabled, but it does not run while the object is inactive. Once it reaches (x, -40) it
		// calls enableCollider; the box starts disabled.
		Tween<TweenPosition> (p.gameObject, UITweener.Style.Once, 0.5f, "enableCollider", true).to = new Vector3 (x, -40, 0);
		return p.gameObject;
	}

	GameObject Item (string name, GameObject parent, obj_Item.ItemID id, float size, bool colliderOn)
	{
		obj_Item i = Add<obj_Item> (Make (name, parent));
		i.gameCTL = game;
		i.myItemID = id;
		Add<UISprite> (i.gameObject);
		// colliderOn false leaves the box disabled.
		Box (i.gameObject, size, size, colliderOn);
		return i.gameObject;
	}

	GameObject Trap (string name, GameObject parent, obj_Trap.TrapID id)
	{
		obj_Trap t = Add<obj_Trap> (Make (name, parent));
		t.gameCTL = game;
		t.myTrapID = id;
		Add<UISprite> (t.gameObject);
		Box (t.gameObject, 50, 50);
		return t.gameObject;
	}

	/// <summary>Runs one typed command; see README.</summary>
	public void Command (string line)
	{
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			// A blank line splits into no words and is ignored.
			switch (w.Length == 0 ? "" : w [0]) {
			case "":
				break;
			case "frames":
				// N counts frames; zero or a negative N runs none, and a quit stops the rest.
				for (int n = int.Parse (w [1]); n > 0 && !quit; n--)
					Engine.Frame ();
				break;
			case "press":
			case "release":
				// Press and release only deliver OnPress to a jump button; they run no frame.
				Find (w [1], jumpButtons)?.SendMessage ("OnPress", w [0] == "press");
				break;
			case "key":
				// Runs one frame at once, so the game reads this input in that frame.
				Input.PressKey (Enum.Parse<KeyCode> (w [1]));
				Engine.Frame ();
				break;
			case "tap":
				Input.Tap (new Vector3 (float.Parse (w [1]), float.Parse (w [2]), 0));
				Engine.Frame ();
				break;
			case "click":
				GameObject button = Find (w [1], buttons);
				// A disabled button is reported, and OnClick is still sent either way.
				if (button?.GetComponent<UIButton> ()?.isEnabled == false)
					Console.WriteLine (w [1] + " is disabled");
				button?.SendMessage ("OnClick");
				break;
			case "show":
				Show ();
				break;
			case "quit":
				quit = true;
				break;
			default:
				Console.WriteLine ("unknown command: " + w [0]);
				break;
			}
		} catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException) {
			Console.WriteLine ("usage: frames N | press|release left|right | key NAME | tap X Y | click NAME | show | quit");
		}
	}

	/// <summary>An object on screen named so, or a button whose onClick calls that method.</summary>
	static GameObject Find (string name, List<GameObject> among)
	{
		// Only objects active in the hierarchy match, so "buy" and "close" reach the open popup's
		// button even though several popups share the name. Otherwise the first match in list
		// order wins. Slots have no UIButton and match by name alone.
		GameObject found = among.FirstOrDefault (g => g.activeInHierarchy
		                   && (g.name == name || g.GetComponent<UIButton> ()?.onClick [0].methodName == name));
		if (found is null)
			Console.WriteLine ("no " + name + " on screen");
		return found;
	}

	void Show ()
	{
		foreach (UILabel l in Engine.Live<UILabel> ())
			Console.WriteLine (l.name + ": " + l.text);
		Console.WriteLine ("open: " + string.Join (", ", windows.Where (w => w.activeInHierarchy).Select (w => w.name)));
		Console.WriteLine ("buttons: " + string.Join (", ", buttons.Concat (jumpButtons).Where (b => b.activeInHierarchy)
		                                                      .Select (b => b.name + (b.GetComponent<UIButton> ()?.isEnabled == false ? " (disabled)" : ""))));
		// One word per heart, checked in this order: "-" for a hidden container, then locked, full
		// or empty.
		Console.WriteLine ("hearts: " + string.Join (" ", game.heartArray.Select (h => !h.heartContainer.activeSelf ? "-" : h.lockObject.activeSelf ? "locked" : h.heartFull.activeSelf ? "full" : "empty")));
		Console.WriteLine ("music: " + (game.bgm_title.activeSelf ? "title" : game.bgm_combat.activeSelf ? "combat" : "none"));
		// Slots are listed only while the menu is on screen.
		if (menu.gameObject.activeInHierarchy)
			Console.WriteLine ("slots: " + string.Join (", ", menu.slots.Where (s => s.gameObject.activeSelf).Select (s => s.name + " " + s.myIcon.spriteName + (s.myLock.enabled ? " (locked)" : ""))));
		if (game.playerSprite.gameObject.activeInHierarchy)
			Console.WriteLine ("player: " + game.gPlayer.pID + " at " + game.playerSprite.localPosition);
		foreach (obj_EnemySubObj e in Engine.Live<obj_EnemySubObj> ())
			Console.WriteLine ("enemy: " + e.myProfile.myID + " hp " + e.myProfile.myHP + " at " + e.transform.position);
	}
}
