// Does the Unity player's part for the game's scripts and no more: builds the two scenes in code, as
// the game's scenes hold them, with blank placeholders for art and sound, registers the prefabs,
// runs 50 frames a second of game time and feeds the input read from standard input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Names the city prefabs that Register adds and, with "Title" appended, the title textures
	/// given to the backdrop, so cityTitles[i] and the prefab cities[i] name the same city.
	/// </summary>
	static readonly string[] cities = { "Calcutta", "Cairo", "Odawara", "Moscow" };
	/// <summary>
	/// Status prints a threat's state as the name at that index, with a negative state clamped to
	/// the first entry.
	/// </summary>
	static readonly string[] states = { "docile", "threatening", "activated", "defeated" };

	/// <summary>
	/// Must run before Player.Load, which calls sceneBuilder. Each prefab is built in the scene and
	/// then taken out of it by Resources.Add, so it gets no frames until it is cloned. A second
	/// call replaces each entry of the same name.
	/// </summary>
	public static void Register()
	{
		Player.sceneBuilder = level =>
		{
			// Any level name other than TitleScreen builds the play scene, and each load prints a
			// "loaded" line on standard output.
			if (level == "TitleScreen")
				TitleScreen();
			else
				PlayScene();
			Console.WriteLine("loaded " + level);
		};
		Resources.Add(Plain("Heart").AddComponent<Heart>().gameObject);
		Resources.Add(Sprite("TankAttack", 0).AddComponent<TankAttack>().gameObject);
		// Registered under the name KnifeAttack, although it carries a ThugLeftAttack; the tests
		// load it by that name.
		Resources.Add(Sprite("KnifeAttack", 0).AddComponent<ThugLeftAttack>().gameObject);
		foreach (var city in cities)
			Resources.Add(Plain(city));
	}

	public static void Run(float seconds)
	{
		// Rounding the quotient absorbs float error, so 3.02 seconds run 151 frames of 0.02. A
		// zero or negative time runs no frames.
		for (var frames = Mathf.Round(seconds / Time.deltaTime); frames > 0; frames--)
			Player.Frame();
	}

	/// <summary>
	/// Gives the object a Renderer, so a script that reads renderer.material finds one.
	/// </summary>
	static GameObject Plain(string name)
	{
		var gameObject = new GameObject(name);
		gameObject.AddComponent<Renderer>();
		return gameObject;
	}

	static GameObject Sprite(string name, float x)
	{
		var gameObject = Plain(name);
		gameObject.transform.position = new Vector3(x, 0, 0);
		gameObject.AddComponent<FrameRenderer>();
		return gameObject;
	}

	/// <summary>
	/// A named blank clip. The stub's PlayOneShot writes this name to standard error, where the
	/// tests count it.
	/// </summary>
	static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	static void TitleScreen()
	{
		new GameObject("TitleScreenManager").AddComponent<TitleScreenManager>();
		// The title starts at y 6 and the couple at -6 a second later. With speed 4, the tests
		// expect the title at y 4 after half a second.
		FlyIn("TitleFlyIn", 6, 1, 0);
		FlyIn("CoupleFlyIn", -6, -1, 1);
	}

	static void FlyIn(string name, float y, float targetY, float delay)
	{
		var flyIn = new GameObject(name).AddComponent<TitleScreenFlyIn>();
		flyIn.transform.position = new Vector3(0, y, 0);
		flyIn.targetY = targetY;
		flyIn.delay = delay;
		flyIn.speed = 4;
	}

	static void PlayScene()
	{
		var cameraMan = new GameObject("CameraMan");
		cameraMan.transform.position = new Vector3(0, -0.3f, -10);
		cameraMan.AddComponent<CameraMan>().gunshot = Clip("gunshot");
		cameraMan.AddComponent<AudioSource>();
		var music = new GameObject("Music");
		music.AddComponent<AudioSource>();
		music.AddComponent<StartMusicSooner>();
		new GameObject("Backdrop").AddComponent<BackdropManager>().cityTitles =
			cities.Select(city => new Texture2D { name = city + "Title" }).ToArray();
		Sprite("Floor", 0).AddComponent<Floor>();
		new GameObject("FanBlade").AddComponent<FanBlade>();
		Plain("Mist").AddComponent<Mist>().flowSpeed = 1;

		// The couple starts at x -3, and the tests expect it near x 0 once the three-second
		// waltz-in is over.
		var tango = Sprite("Tango", -3);
		var tangoMover = tango.AddComponent<TangoMover>();
		// The tests that set this to 2 expect ballroom position 2.25 to put the couple at x 2 ×
		// 2.146.
		tangoMover.ballroomAreaWidth = 1;
		// Every move is a component on the Tango object itself. The spin and the kiss get an empty
		// key, so no key press selects them, while keys 1 to 7 match the buttons' key codes below.
		tangoMover.defaultDanceMove = Move<DanceMoveSpin>(tango, "");
		Move<DanceMoveSpinLeft>(tango, "1");
		Move<DanceMoveDipUpperLeft>(tango, "2");
		// These two dips are kept so that the thug and the tank can be handed to them further
		// down.
		var dipLeft = Move<DanceMoveDipLeft>(tango, "3");
		Move<DanceMoveDip>(tango, "4");
		var dipRight = Move<DanceMoveDipRight>(tango, "5");
		Move<DanceMoveDipUpperRight>(tango, "6");
		var spinRight = Move<DanceMoveSpinRight>(tango, "7");
		var kiss = Move<DanceMoveKiss>(tango, "");

		var buttonManager = new GameObject("ButtonManager").AddComponent<ButtonManager>();
		// Seven buttons with slots 0 to 6 and keys "1" to "7". Each is made a child of the
		// manager, so its transform.parent chain reaches the manager.
		buttonManager.buttons = Enumerable.Range(0, 7).Select(slot =>
		{
			var button = Child("Button" + (slot + 1), buttonManager).AddComponent<Button>();
			button.slot = slot;
			button.keyCode = (slot + 1).ToString();
			return button;
		}).ToArray();
		tangoMover.buttonManager = buttonManager;

		var heartCounter = new GameObject("HeartCounter").AddComponent<HeartCounter>();
		// Five digits. The tests expect the ones digit first and frame 10 on unused leading
		// places, so a score of 120 shows 0, 2, 1, 10, 10.
		heartCounter.digits = Enumerable.Range(0, 5).Select(i =>
		{
			var digit = Child("Digit" + i, heartCounter);
			digit.AddComponent<Renderer>();
			digit.AddComponent<FrameRenderer>();
			return digit.AddComponent<NumberDisplay>();
		}).ToArray();

		var ninjaLeft = Hazard<ThreatNinja>("NinjaLeft", -1);
		var ninjaRight = Hazard<ThreatNinja>("NinjaRight", 1);
		foreach (var ninja in new[] { ninjaLeft, ninjaRight })
		{
			ninja.gameObject.tag = "Ninjas";
			ninja.swordSound = Clip("sword");
		}
		var pitTrap = Hazard<ThreatPitTrap>("PitTrap", 0);
		pitTrap.openSound = Clip("open");
		pitTrap.splatSound = Clip("splat");
		var tank = Hazard<ThreatTank>("Tank", 3.5f);
		tank.fireSound = Clip("fire");
		tank.tankBlast = Plain("TankBlast");
		var thug = Hazard<ThreatThugLeft>("Thug", -2);
		thug.knifeSound1 = Clip("knife1");
		thug.knifeSound2 = Clip("knife2");
		dipLeft.thug = thug;
		dipRight.tank = tank;
		var threatManager = new GameObject("ThreatManager").AddComponent<ThreatManager>();
		threatManager.threats = new Threat[] { ninjaLeft, ninjaRight, pitTrap, tank, thug };

		var stageClearMessage = Sprite("StageClearMessage", 0).AddComponent<StageClearMessage>();
		// Moves the message up to y 6 after Sprite placed it at 0. The tests expect both messages
		// to wait there until they are shown.
		stageClearMessage.transform.position = new Vector3(0, 6, 0);
		var gameOverMessage = Sprite("GameOverMessage", 0).AddComponent<GameOverMessage>();
		gameOverMessage.transform.position = new Vector3(0, 6, 0);
		gameOverMessage.tango = tangoMover;

		var gameManager = new GameObject("GameManager").AddComponent<GameManager>();
		gameManager.threatManager = threatManager;
		gameManager.tangoMover = tangoMover;
		gameManager.heartCounter = heartCounter;
		gameManager.danceMoveSpinRight = spinRight;
		gameManager.danceMoveKiss = kiss;
		gameManager.stageClearMessage = stageClearMessage;
	}

	static T Move<T>(GameObject tango, string keyToActivate) where T : DanceMove, new()
	{
		var move = tango.AddComponent<T>();
		move.keyToActivate = keyToActivate;
		return move;
	}

	static GameObject Child(string name, Component parent)
	{
		var child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	/// <summary>
	/// Each threat gets an AudioSource on its own object.
	/// </summary>
	static T Hazard<T>(string name, float x) where T : Threat, new()
	{
		var hazard = Sprite(name, x);
		hazard.AddComponent<AudioSource>();
		return hazard.AddComponent<T>();
	}

	/// <summary>
	/// Uses two decimals in the invariant culture, so -0.3 prints as "-0.30" with a dot, whatever
	/// the locale.
	/// </summary>
	static string F(float f) { return f.ToString("0.00", CultureInfo.InvariantCulture); }

	public static float Y(string name) { return GameObject.Find(name).transform.position.y; }

	public static string Status()
	{
		var status = Application.loadedLevelName + " t=" + F(Time.timeSinceLevelLoad);
		if (Application.loadedLevelName == "TitleScreen")
			return status + " TitleFlyIn=" + F(Y("TitleFlyIn")) + " CoupleFlyIn=" + F(Y("CoupleFlyIn"));
		// Find gives null once the couple has been destroyed, which the tests expect after a
		// threat strikes.
		var tango = GameObject.Find("Tango");
		if (tango == null)
			status += " tango=gone";
		else
		{
			var tangoMover = tango.GetComponent<TangoMover>();
			status += " tango x=" + F(tango.transform.position.x) + " ballroom=" + F(tangoMover.ballroomPosition)
				+ " move=" + tangoMover.currentDanceMove?.GetType().Name;
		}
		status += " hearts=" + GameObject.Find("HeartCounter").GetComponent<HeartCounter>().hearts
			+ " score=" + HeartCounter.globalScore + " difficulty=" + ThreatManager.difficulty
			+ " backdrop=" + BackdropManager.backdrop;
		foreach (var threat in GameObject.Find("ThreatManager").GetComponent<ThreatManager>().threats)
			status += " " + threat.gameObject.name + "=" + states[Math.Max(threat.state, 0)];
		return status + " stageclear y=" + F(Y("StageClearMessage")) + " gameover y=" + F(Y("GameOverMessage"));
	}
}

public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Player.Load("TitleScreen");
		string line;
		// Reads until the end of input. "press K" adds a key and "click X Y" sets the mouse point,
		// and both last only for the first frame of the next run, since Player.Frame clears them.
		// A lone number runs that many seconds and then prints the status; any other line is
		// ignored.
		while ((line = Console.ReadLine()) != null)
		{
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 2 && words[0] == "press")
				Input.keys.Add(words[1]);
			else if (words.Length == 3 && words[0] == "click")
				Input.mouse = new Vector2(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
			else if (words.Length == 1 && float.TryParse(words[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
			{
				Scenes.Run(seconds);
				Console.WriteLine(Scenes.Status());
			}
		}
	}
}
