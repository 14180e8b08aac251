/*
 * Builds the menu and game scenes by hand, wiring each script's fields as a scene file would, and
 * fills two shared tables that Program reads: Buttons maps a command to the object that must be on
 * screen and the action it runs, and Panels lists the objects whose showing and hiding Program
 * reports. Start must run first, since it boots a new engine and empties both tables; each builder
 * then runs when the engine loads its scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part of the two scenes: builds them as the scene files would hold them, and names the
/// buttons that the typed commands click. N in a command's name stands for a number.
/// </summary>
public static class Scenes
{
	public static readonly Dictionary<string, KeyValuePair<GameObject, Action<float>>> Buttons = new Dictionary<string, KeyValuePair<GameObject, Action<float>>>();
	public static readonly List<GameObject> Panels = new List<GameObject>();

	/// <summary>
	/// A new engine with the menu (build index 0) and the game (index 1), the menu loading.
	/// </summary>
	public static void Start ()
	{
		Engine.Boot();
		Buttons.Clear();
		Panels.Clear();
		Engine.AddScene("menu", BuildMenu);
		Engine.AddScene("game", BuildGame);
		// Only queued: BuildMenu runs at the end of the first frame the host runs.
		Application.LoadLevel("menu");
	}

	static void BuildMenu ()
	{
		Console.WriteLine("[scene] menu");
		GameObject canvas = Make("MenuCanvas");
		StartMenu menu = Add<StartMenu>("StartMenu");
		menu.gameObject.tag = "StartMenu";
		// With loop set, AudioSource.Play prints this clip with "(looped)".
		menu.myTune = menu.gameObject.AddComponent<AudioSource>();
		menu.myTune.clip = new AudioClip("menu tune");
		menu.myTune.loop = true;
		menu.version = "v1.0";
		menu.versionUILabel = Add<Text>("Version", canvas);
		menu.LogoPanel = Panel("LogoPanel", canvas);
		GameObject settings = Panel("SettingsPanel", canvas);
		menu.musicSlider = Add<Slider>("MusicSlider", settings);
		menu.soundsSlider = Add<Slider>("SoundsSlider", settings);
		Add<Fader>("Fader").image = Add<Image>("FaderImage");
		Effects effects = Add<Effects>("Effects");

		GameObject ground = Make("MenuGround");
		// A flat edge at y 0 from x -40 to 40; the menu cart spawns at (-30, 1), one unit above
		// it.
		ground.AddComponent<EdgeCollider2D>().points = new[] { new Vector2(-40, 0), new Vector2(40, 0) };
		WheelCollision rear, front;
		PlayerMenu cart = Cart("MenuCart", out rear, out front).AddComponent<PlayerMenu>();
		cart.spawnPosition = new Vector2(-30, 1);
		cart.transform.position = cart.spawnPosition;
		cart.sprite = cart.gameObject.AddComponent<SpriteRenderer>();
		cart.rearWheel = rear;
		cart.frontWheel = front;
		GameObject camera = Make("MenuCamera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>().orthographicSize = 10;
		camera.AddComponent<CameraMan>().player = cart.gameObject;
		menu.ObjectsToDestroy = new[] { canvas, ground, cart.gameObject, camera };

		// The float is truncated: "rounds 3.7" passes 3 and "rounds -0.5" passes 0.
		Button("rounds N", canvas, n => menu.SetRounds((int)n));
		Button("players N", canvas, n => menu.SetPlayers((int)n));
		// The settings command needs only the canvas, but the slider and save commands need
		// SettingsPanel itself active, and Panel creates it hidden.
		Button("settings", canvas, n => effects.ShowElement(settings));
		Button("music N", settings, n => menu.musicSlider.value = n);
		Button("sounds N", settings, n => menu.soundsSlider.value = n);
		Button("save", settings, n =>
		{
			menu.SaveSettings();
			effects.HideElement(settings);
		});
		Button("play", canvas, n => menu.LoadGame());
		Button("quit", canvas, n => menu.QuitGame());
	}

	static void BuildGame ()
	{
		Console.WriteLine("[scene] game");
		GameObject ui = Make("GameCanvas");
		GameManager gm = Add<GameManager>("GameManager");
		// Its own source is the music that JukeBox plays.
		gm.gameObject.AddComponent<AudioSource>();
		TerraGen terraGen = gm.gameObject.AddComponent<TerraGen>();
		terraGen.GM = gm;
		terraGen.Terrain2DMaterial = new Material();
		terraGen.TerrainCapMaterial = new Material();
		terraGen.Platform2DMaterial = new Material();
		terraGen.positionOffset = new Vector3(0, -1, 1);
		JukeBox jukeBox = gm.gameObject.AddComponent<JukeBox>();
		jukeBox.soundsSource = Add<AudioSource>("Sounds");
		jukeBox.panoramicSong = new AudioClip("panoramic song");
		jukeBox.inGameSong = new AudioClip("in-game song");
		jukeBox.roundWinSong = new AudioClip("round-win jingle");
		jukeBox.gameWinSong = new AudioClip("game-win jingle");
		gm.adGO = Make("Ads");
		// MyInterstitial.Instance finds this component by searching, so nothing else holds a link
		// to it.
		gm.adGO.AddComponent<MyInterstitial>();

		gm.GameButtons = Panel("GameButtons", ui);
		// Both carts spawn 11 units up, player 1 at x 8 and player 2 at x 4.
		gm.player1 = Player(1, 8, ui, gm.GameButtons);
		gm.player2 = Player(2, 4, ui, gm.GameButtons);
		// Added disabled: the engine sends a disabled script no Start or Update, so player 2
		// answers its own press and release commands until the AI is enabled.
		PlayerAI ai = gm.player2.AddComponent<PlayerAI>();
		ai.plrMgr = gm.player2.GetComponent<PlayerManager>();
		ai.enabled = false;
		gm.pnlRoundNumber = Panel("RoundNumberPanel", ui);
		gm.roundNumber = Add<Text>("RoundNumber", gm.pnlRoundNumber);
		gm.score1 = Add<Text>("Score1", ui);
		// Scores begin as "0", so Program prints both texts on the first frame it sees them.
		gm.score1.text = "0";
		gm.score2 = Add<Text>("Score2", ui);
		gm.score2.text = "0";
		gm.winnerPanel = Panel("WinnerPanel", ui);
		gm.winner = Add<Text>("Winner", gm.winnerPanel);
		gm.MainMenu = Panel("GameMenu", ui);

		GameObject camera = Make("MainCamera");
		camera.tag = "MainCamera";
		// Size 20 gives 720 / 2 / 20 = 18 pixels per world unit in this camera's projection.
		camera.AddComponent<Camera>().orthographicSize = 20;
		MainCamera mainCamera = camera.AddComponent<MainCamera>();
		mainCamera.GM = gm;
		mainCamera.Player1 = gm.player1;
		mainCamera.Player2 = gm.player2;
		Background background = Add<Background>("Background", camera);
		background.parent = camera;
		background.gameObject.AddComponent<Renderer>().sharedMaterial = new Material();
		SunRotator sun = Add<SunRotator>("Sun", camera);
		sun.parent = camera;
		sun.rotationSpeed = 30;

		CountDown countDown = Add<CountDown>("CountDown");
		countDown.CountDownPanel = Panel("CountDownPanel", ui);
		countDown.txtCountDown = Add<Text>("CountDownText", countDown.CountDownPanel);
		countDown.soundsSource = countDown.gameObject.AddComponent<AudioSource>();
		countDown.countSound = new AudioClip("count");
		countDown.startSound = new AudioClip("start");
		// Under the world: a cart that runs off the end falls into it.
		BoxCollider2D death = Add<BoxCollider2D>("DeathTrigger");
		death.transform.position = new Vector3(500, -20, 0);
		death.size = new Vector2(2000, 10);
		death.isTrigger = true;
		death.gameObject.AddComponent<CheckDeath>();

		// Clickable only while WinnerPanel is active; the panel is hidden here after GoOn returns.
		Button("next", gm.winnerPanel, n =>
		{
			gm.GoOn();
			gm.winnerPanel.SetActive(false);
		});
		Button("again", gm.MainMenu, n =>
		{
			gm.ShowNewGame();
			gm.StartGameDelayed();
		});
		Button("leave", gm.MainMenu, n => gm.QuitGame());
		// Gated on the GameManager's own object, so it stays available whenever that object is
		// active.
		Button("restart", terraGen.gameObject, n => terraGen.RestartLevel());
	}

	/// <summary>
	/// A cart that charges from its own button; mass and drag take a full charge about 380 units.
	/// </summary>
	static GameObject Player (int number, float x, GameObject ui, GameObject gameButtons)
	{
		WheelCollision rear, front;
		GameObject cart = Cart("Player" + number, out rear, out front);
		cart.tag = "Player";
		PlayerManager manager = cart.AddComponent<PlayerManager>();
		manager.maxCharge = 300;
		manager.spawnPosition = new Vector3(x, 11, 0);
		manager.rearWheel = rear;
		manager.frontWheel = front;
		manager.gaugeBar = Add<Image>("Gauge" + number, ui);
		// Each player's button is its own hidden panel under GameButtons, so press and release
		// need both of them shown.
		GameObject button = Panel("Button" + number, gameButtons);
		Button("press " + number, button, n => manager.ButtonDown());
		Button("release " + number, button, n => manager.ButtonUp());
		return cart;
	}

	static GameObject Cart (string name, out WheelCollision rear, out WheelCollision front)
	{
		GameObject cart = Make(name);
		Rigidbody2D body = cart.AddComponent<Rigidbody2D>();
		body.mass = 43;
		body.drag = 1;
		cart.AddComponent<BoxCollider2D>().size = new Vector2(4, 2);
		rear = Add<WheelCollision>("RearWheel", cart);
		front = Add<WheelCollision>("FrontWheel", cart);
		return cart;
	}

	static GameObject Make (string name, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		// A null parent leaves the object at the root, where a non-additive scene load destroys it
		// unless it is kept.
		if (parent)
			go.transform.parent = parent.transform;
		return go;
	}

	static T Add<T> (string name, GameObject parent = null) where T : Component, new()
	{
		return Make(name, parent).AddComponent<T>();
	}

	/// <summary>
	/// Hidden until the scripts show it; the host reports when it is shown or hidden.
	/// </summary>
	static GameObject Panel (string name, GameObject parent)
	{
		GameObject panel = Make(name, parent);
		panel.SetActive(false);
		// Panels destroyed with an earlier scene are dropped first, so the list does not grow with
		// each scene load.
		Panels.RemoveAll(p => !p);
		Panels.Add(panel);
		return panel;
	}

	static void Button (string command, GameObject button, Action<float> click)
	{
		// The indexer overwrites: rebuilding the menu rebinds its commands to the new objects,
		// while game commands stay bound to destroyed objects until the game is built again.
		Buttons[command] = new KeyValuePair<GameObject, Action<float>>(button, click);
	}
}
