// The scenes, built as Unity's editor would save them: the objects, their scripts, and every
// public field that the scripts use set as the inspector would set it.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene from stub GameObjects, which register themselves in Engine.objects as they are
/// constructed.
/// </summary>
public static class Scenes
{
	// Scene 0 is the menu, 1 to 6 the levels.
	public static void Build (int scene)
	{
		// Any value but 0 goes to Level: 7 builds a marker with no level script and, being at
		// least 5, the helicopter too.
		if (scene == 0)
			Menu ();
		else
			Level (scene);
	}

	static GameObject Add (string name, GameObject parent = null, bool active = true)
	{
		var gameObject = new GameObject (name);
		// A null parent leaves the object at the root; otherwise the parent setter adds it to that
		// parent's children.
		gameObject.transform.parent = parent?.transform;
		gameObject.SetActive (active);
		return gameObject;
	}

	static T Add<T> (string name, GameObject parent = null, bool active = true) where T : Component, new()
	{
		return Add (name, parent, active).AddComponent<T> ();
	}

	// The nine steps of an upgrade bar, level 0 showing.
	static GameObject[] Bars (string name, GameObject parent)
	{
		// Names run from FireRateBar0 to FireRateBar8, the suffix being the step.
		return Enumerable.Range (0, 9).Select (i => Add (name + i, parent, i == 0)).ToArray ();
	}

	static void Menu ()
	{
		var manager = Add ("Manager");
		// The AudioSource shares QuitScript's object, so that script's audio property finds it.
		manager.AddComponent<AudioSource> ();
		var quit = manager.AddComponent<QuitScript> ();
		quit.errorSound = new AudioClip ("error");
		quit.clickSound = new AudioClip ("click");
		quit.LoadingScreen = Add ("LoadingScreen");
		quit.Moneytext = Add<Text> ("MoneyText");
		quit.mainPanel = Add ("MainPanel");
		quit.quitPanel = Add ("QuitPanel", null, false);
		quit.helpPanel = Add ("HelpPanel", null, false);
		quit.levelPanel = Add ("LevelPanel", null, false);
		quit.upgradePanel = Add ("UpgradePanel", null, false);
		quit.removeAdsPanel = Add ("RemoveAdsPanel", null, false);

		// Gun1 is active itself but sits under the inactive UpgradePanel, so it and its bars stay
		// out of activeInHierarchy until that panel is shown.
		quit.Gun1 = Add ("Gun1", quit.upgradePanel);
		quit.fireRateBar = Bars ("FireRateBar", quit.Gun1);
		quit.ZoomBar = Bars ("ZoomBar", quit.Gun1);
		quit.RecoilBar = Bars ("RecoilBar", quit.Gun1);
		quit.fireRateText = Add<Text> ("FireRatePrice", quit.Gun1);
		quit.zoomText = Add<Text> ("ZoomPrice", quit.Gun1);
		quit.recoilText = Add<Text> ("RecoilPrice", quit.Gun1);
		quit.Gun2 = Add ("Gun2", quit.upgradePanel, false);
		quit.gunPrice = 100;
		quit.gunBuy = Add ("GunBuyPanel", quit.Gun2);
		quit.gunBuytext = Add<Text> ("GunPrice", quit.gunBuy);
		quit.gunUpdate = Add ("Gun2Upgrades", quit.Gun2);
		quit.fireRateBar2 = Bars ("FireRate2Bar", quit.gunUpdate);
		quit.zoomBar2 = Bars ("Zoom2Bar", quit.gunUpdate);
		quit.recoilBar2 = Bars ("Recoil2Bar", quit.gunUpdate);
		quit.fireRateText2 = Add<Text> ("FireRate2Price", quit.gunUpdate);
		quit.zoomText2 = Add<Text> ("Zoom2Price", quit.gunUpdate);
		quit.recoilText2 = Add<Text> ("Recoil2Price", quit.gunUpdate);

		var music = Add<MenuSound> ("MenuMusic");
		music.gameObject.AddComponent<AudioSource> ();
		music.menu = new AudioClip ("menu");

		// The order fixes the indices used below: 7 is SoundButton and 8 SoundOffButton, so
		// inserting a name before them shifts both.
		string[] menuButtons = { "PlayButton", "HelpButton", "UpgradeButton", "RemoveAds", "MoreButton", "MoreButtom", "ShareButton", "SoundButton", "SoundOffButton" };
		var buttons = menuButtons.Select (name => Add<MenuScript> (name, quit.mainPanel)).ToArray ();
		foreach (var button in buttons) {
			button.manager = quit;
			button.mainPanel = quit.mainPanel;
			button.levelPanel = quit.levelPanel;
			button.quitPanel = quit.quitPanel;
			button.helpPanel = quit.helpPanel;
			button.UpgradePanel = quit.upgradePanel;
			button.RemoveAdsPanel = quit.removeAdsPanel;
			button.btnSoundOn = buttons [7].gameObject;
			button.btnSoundOff = buttons [8].gameObject;
		}
		// Only the off button starts hidden, so SoundButton shows first.
		buttons [8].gameObject.SetActive (false);

		var levelPanel = quit.levelPanel;
		var screens = Enumerable.Range (1, 6).Select (n => Add ("Level" + n + "Screen", levelPanel, n == 1)).ToArray ();
		var moreLevel = Add ("MoreLevels", levelPanel, false);
		var lockedPanel = Add ("LockedPanel", null, false);
		// Only Level1 starts active; lock buttons Lock2Button to Lock6Button are all hidden, and
		// lockButtons[0] stands for level 2.
		var levelButtons = Enumerable.Range (1, 6).Select (n => Add<LevelScript> ("Level" + n, levelPanel, n == 1)).ToList ();
		var lockButtons = Enumerable.Range (2, 5).Select (n => Add<LevelScript> ("Lock" + n + "Button", levelPanel, false)).ToList ();
		var next = Add<LevelScript> ("NextLevel", levelPanel);
		var previous = Add<LevelScript> ("PreLevel", levelPanel, false);
		// All thirteen level buttons get the same references except currentPanel.
		foreach (var button in levelButtons.Concat (lockButtons).Append (next).Append (previous)) {
			button.gms = quit;
			// The five lock buttons point at the root LockedPanel, the rest at the LevelPanel they
			// sit in.
			button.currentPanel = lockButtons.Contains (button) ? lockedPanel : levelPanel;
			button.moreLevel = moreLevel;
			button.btnNextLevel = next.gameObject;
			button.btnPreLevel = previous.gameObject;
			button.level1Scr = screens [0];
			button.level2Scr = screens [1];
			button.level3Scr = screens [2];
			button.level4Scr = screens [3];
			button.level5Scr = screens [4];
			button.level6Scr = screens [5];
			button.btnLevel1 = levelButtons [0].gameObject;
			button.btnLevel2 = levelButtons [1].gameObject;
			button.btnLevel3 = levelButtons [2].gameObject;
			button.btnLevel4 = levelButtons [3].gameObject;
			button.btnLevel5 = levelButtons [4].gameObject;
			button.btnLevel6 = levelButtons [5].gameObject;
			button.btnLockLevel2 = lockButtons [0].gameObject;
			button.btnLockLevel3 = lockButtons [1].gameObject;
			button.btnLockLevel4 = lockButtons [2].gameObject;
			button.btnLockLevel5 = lockButtons [3].gameObject;
			button.btnLockLevel6 = lockButtons [4].gameObject;
		}
	}

	static void Level (int level)
	{
		var manager = Add ("Manager");
		manager.AddComponent<AudioSource> ();
		// These share the manager object with GameManagerScript, so GetComponent from any of them
		// finds the others.
		manager.AddComponent<PlayerHealth> ();
		manager.AddComponent<PointScript> ();
		var game = manager.AddComponent<GameManagerScript> ();
		game.onStart = new AudioClip ("start");
		game.onFire = new AudioClip ("fire");
		game.currentPanel = Add ("HUD");
		game.healthBar = Add ("HealthBar", game.currentPanel);
		game.health1 = Add ("Health1", game.currentPanel);
		game.health2 = Add ("Health2", game.currentPanel);
		game.btnPause1 = Add ("PauseButton1", game.currentPanel);
		game.btnPause2 = Add ("PauseButton2", game.currentPanel);
		game.nextPanel = Add ("LevelCompletePanel", null, false);
		game.pausePanel = Add ("PausePanel", null, false);
		game.gameOver = Add ("GameOverPanel", null, false);
		game.actionCam = Add ("ActionCamera");
		game.switchWeaponPanel = Add ("SwitchWeaponPanel");
		game.fps = Add<FPSInputController> ("Player");
		var money = Add<Text> ("MoneyText");
		money.text = "0";
		// FindGameObjectWithTag returns the first active object with this tag; here it is the only
		// one.
		money.gameObject.tag = "MoneyText";

		// Only this level's field is set; the other five stay null, as all six do for a level
		// outside 1 to 6.
		var marker = Add ("Level" + level);
		if (level == 1)
			game.L1 = marker.AddComponent<Level1> ();
		if (level == 2)
			game.L2 = marker.AddComponent<Level2> ();
		if (level == 3)
			game.L3 = marker.AddComponent<Level3> ();
		if (level == 4)
			game.L4 = marker.AddComponent<Level4> ();
		if (level == 5)
			game.L5 = marker.AddComponent<Level5> ();
		if (level == 6)
			game.L6 = marker.AddComponent<Level6> ();

		// Four waves of three enemies; in levels 5 and 6 the helicopter drops them.
		game.lastLevels = level >= 5;
		game.allWave = new EnemyCount[4];
		game.waveGUI = new ImgFadeInOut[4];
		var enemies = new GameObject[12];
		for (int w = 0; w < 4; w++) {
			// Waves start inactive, which hides their enemies whatever each one's own flag.
			game.allWave [w] = Add<EnemyCount> ("Wave" + (w + 1), null, false);
			for (int e = 0; e < 3; e++) {
				// Enemies are numbered across waves as w * 3 + e + 1, so wave index 1, enemy 2 is
				// Enemy6; in levels 5 and 6 they start inactive themselves, so EnemyCount reports
				// 0 per wave rather than 3.
				var enemy = Add ("Enemy" + (w * 3 + e + 1), game.allWave [w].gameObject, !game.lastLevels);
				// Lanes at x -10, 0 and 10, each wave 10 further in z: wave index 2, enemy 0
				// stands at (-10, 0, 60).
				enemy.transform.position = new Vector3 (e * 10 - 10, 0, 40 + w * 10);
				enemies [w * 3 + e] = enemy;
			}
			game.waveGUI [w] = Add<ImgFadeInOut> ("Banner" + (w + 1), null, false);
			game.waveGUI [w].gameObject.AddComponent<GUITexture> ().color = new Color (1, 1, 1, 0);
			game.waveGUI [w].fadeIn = true;
		}
		// Levels below 5 stop here, leaving heliGroup unset and the enemies without Rigidbody or
		// ParachuteAI.
		if (!game.lastLevels)
			return;
		var heli = Add<Level56HeliAI> ("Heli", null, false);
		heli.gameManager = game;
		heli.enemy = enemies;
		foreach (var enemy in enemies) {
			// The rigidbody shortcut property then returns this Rigidbody.
			enemy.AddComponent<Rigidbody> ();
			enemy.AddComponent<ParachuteAI> ();
		}
		var move = heli.gameObject.AddComponent<iMove> ();
		move.speed = 8;
		move.path = new Transform[3];
		// The path lies at height 30, depth 60, x from -40 through 0 to 40; at speed 8 each
		// 40-unit leg takes 5 seconds.
		for (int p = 0; p < 3; p++) {
			move.path [p] = Add ("HeliPath" + (p + 1)).transform;
			move.path [p].position = new Vector3 (p * 40 - 40, 30, 60);
		}
		game.heliGroup = new GameObject[] { heli.gameObject };
	}
}
