/*
 * Exercises the game's scripts in the scenes that the example host builds. Each test loads a
 * level, drives frames with Scenes.Run and sets Input, threat states and statics directly between
 * runs. It then checks positions, states, texture offsets and the standard-error log. Load first
 * resets the static score, difficulty, backdrop and random seed, because they outlive a scene; for
 * the same reason, the assembly turns off parallel tests. Times follow from 0.02 seconds a frame,
 * so 3.02 seconds covers the 150-frame waltz-in plus one frame.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	/// <summary>
	/// Captures standard error for the current load, where the stub audio writes its "plays" lines
	/// and Debug.Log writes script exceptions.
	/// </summary>
	static StringWriter log;

	static void Load(string level, int difficulty = 1, int backdrop = 0, int seed = 1)
	{
		HeartCounter.globalScore = 0;
		ThreatManager.difficulty = difficulty;
		BackdropManager.backdrop = backdrop;
		UnityEngine.Random.seed = seed;
		System.Console.SetError(log = new StringWriter());
		Scenes.Register();
		Player.Load(level);
	}

	static TangoMover Play(int difficulty = 1, int backdrop = 0, int seed = 1)
	{
		Load("PlayScene", difficulty, backdrop, seed);
		return Get<TangoMover>("Tango");
	}

	/// <summary>Past the waltz-in with no threats emitted, the couple standing at the ballroom position.</summary>
	static TangoMover Fighting(float ballroomPosition)
	{
		// Difficulty 0 keeps threats from being emitted on their own. Running 3.02 seconds passes
		// the waltz-in and the first frame of player control.
		var tangoMover = Play(0);
		Scenes.Run(3.02f);
		tangoMover.SetBallroomPosition(ballroomPosition);
		return tangoMover;
	}

	static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

	/// <summary>
	/// Turns a texture offset in sixteenths into a frame number, so an offset of 0.4375 gives 7.
	/// </summary>
	static float Frame(Component component) { return component.renderer.material.mainTextureOffset.x * 16; }

	[Fact]
	public void TitleScreenFliesInIgnoresInputForThreeSecondsThenStartsTheGameWithStaticsReset()
	{
		Load("TitleScreen", 3, 2);
		// Set to a nonzero value so that the end of the test can show that starting the game
		// resets it, along with difficulty 3 and backdrop 2.
		HeartCounter.globalScore = 9;
		Scenes.Run(0.5f);
		// Half a second at speed 4 takes the title from y 6 to y 4, while the couple waits out its
		// one-second delay.
		Assert.Equal(4f, Scenes.Y("TitleFlyIn"), 3);
		Assert.Equal(-6f, Scenes.Y("CoupleFlyIn"));
		// A key at 0.5 seconds and a click at 1.5 seconds both fall within the first three
		// seconds, so both are ignored.
		Input.keys.Add("space");
		Scenes.Run(1);
		Input.mouse = new Vector2(10, 10);
		Scenes.Run(1.5f);
		Assert.Equal("TitleScreen", Application.loadedLevelName);
		Assert.Equal(1f, Scenes.Y("TitleFlyIn"));
		Assert.Equal(-1f, Scenes.Y("CoupleFlyIn"));
		Input.keys.Add("space");
		Scenes.Run(0.02f);
		Assert.Equal("PlayScene", Application.loadedLevelName);
		Assert.Equal(0, HeartCounter.globalScore);
		Assert.Equal(1, ThreatManager.difficulty);
		Assert.Equal(0, BackdropManager.backdrop);
	}

	[Fact]
	public void BackdropShowsTheStagesCityAndFadesItsTitleInAndOut()
	{
		// Backdrop 5 shows Cairo, the city at index 1, which is 5 mod 4.
		Play(backdrop: 5);
		Assert.NotNull(GameObject.Find("Cairo(Clone)"));
		Assert.Null(GameObject.Find("Calcutta(Clone)"));
		var backdropManager = Get<BackdropManager>("Backdrop");
		// Checks the title's alpha at 0.5, 2 and 3.5 seconds: half faded in, full, then half faded
		// out. OnGUI is called by hand after resetting GUI.color, so the check reads the alpha
		// that OnGUI set.
		foreach (var (seconds, alpha) in new[] { (0.5f, 0.5f), (1.5f, 1f), (1.5f, 0.5f) })
		{
			Scenes.Run(seconds);
			GUI.color = Color.white;
			backdropManager.OnGUI();
			Assert.Equal(alpha, GUI.color.a, 3);
		}
	}

	[Fact]
	public void WaltzInSpinsRightForThreeSecondsThenHandsOverControlAndThreats()
	{
		var tangoMover = Play();
		var threatManager = Get<ThreatManager>("ThreatManager");
		Scenes.Run(1);
		Assert.InRange(tangoMover.ballroomPosition, -2.03f, -2.01f);
		Scenes.Run(2);
		Assert.InRange(tangoMover.transform.position.x, -0.01f, 0f);
		// At exactly 3 seconds, after 150 frames, the waltz-in is still on; the next frame hands
		// over control and threats.
		Assert.False(tangoMover.shouldLetPlayerControl);
		Assert.False(threatManager.shouldEmitThreats);
		Scenes.Run(0.02f);
		Assert.True(tangoMover.shouldLetPlayerControl);
		Assert.True(threatManager.shouldEmitThreats);
	}

	[Fact]
	public void AKeyOrAButtonClickSelectsItsMoveAtTheNextWholeSecondUnlessTheMoveRefuses()
	{
		var tangoMover = Fighting(0);
		Input.keys.Add("4");
		// Half a second in, the spin is still running, because a choice takes effect only at the
		// next whole second.
		Scenes.Run(0.5f);
		Assert.IsType<DanceMoveSpin>(tangoMover.currentDanceMove);
		// The tests expect this click to pick SpinRight, the move for key 7, at the whole second;
		// the default spin returns a second later.
		Input.mouse = new Vector2(1000, 600);
		Scenes.Run(0.5f);
		Assert.IsType<DanceMoveSpinRight>(tangoMover.currentDanceMove);
		Scenes.Run(1);
		Assert.IsType<DanceMoveSpin>(tangoMover.currentDanceMove);
		// At the edges, 2 and -2, the outward spins refuse, and the couple keeps spinning.
		foreach (var (ballroomPosition, key) in new[] { (2f, "7"), (-2f, "1") })
		{
			tangoMover.SetBallroomPosition(ballroomPosition);
			Input.keys.Add(key);
			Scenes.Run(1);
			Assert.IsType<DanceMoveSpin>(tangoMover.currentDanceMove);
		}
	}

	[Fact]
	public void DanceMovesStepWithEasingAndMakeTheirHearts()
	{
		var tangoMover = Fighting(0);
		var heartCounter = Get<HeartCounter>("HeartCounter");
		var hearts = heartCounter.hearts;
		Input.keys.Add("4");
		// The first 49 frames earn the spin's one heart. The dip chosen by key 4 then brings four
		// more within the next second.
		Scenes.Run(0.98f);
		Assert.Equal(hearts + 1, heartCounter.hearts);
		Input.keys.Add("1");
		Scenes.Run(1);
		Assert.Equal(hearts + 5, heartCounter.hearts);
		Scenes.Run(1);
		Assert.InRange(tangoMover.ballroomPosition, -1f, -0.97f);
		tangoMover.ballroomAreaWidth = 2;
		tangoMover.SetBallroomPosition(2.25f);
		// With width 2, position 2.25 gives x 4.29 rather than 4.5, which shows the easing.
		Assert.Equal(2 * 2.146f, tangoMover.transform.position.x, 2);

		tangoMover = Fighting(0);
		heartCounter = Get<HeartCounter>("HeartCounter");
		heartCounter.hearts = 51;
		Scenes.Run(20);
		// One heart from the spin before the kiss, then the kiss's 50.
		Assert.Equal(51 + 1 + 50, heartCounter.hearts);
		Assert.Equal(10f / 16, tangoMover.renderer.material.mainTextureOffset.y);
		Assert.InRange(Frame(tangoMover), 8, 10);
	}

	[Fact]
	public void EachHeartIsCountedOnceAndTheScoreShowsWithoutLeadingZeros()
	{
		Play(0);
		var heartCounter = Get<HeartCounter>("HeartCounter");
		HeartCounter.globalScore = 6;
		Scenes.Run(1);
		Assert.Equal(1, heartCounter.hearts);
		// The digits run ones first, with 10 on an unused leading place. Here 6 plus this second's
		// heart shows 7; later, 119 + 1 = 120 shows 0, 2, 1.
		Assert.Equal(new float[] { 7, 10, 10, 10, 10 }, heartCounter.digits.Select(Frame));
		HeartCounter.globalScore = 119;
		Scenes.Run(1);
		Assert.Equal(2, heartCounter.hearts);
		Assert.Equal(120, HeartCounter.globalScore);
		Assert.Equal(new float[] { 0, 2, 1, 10, 10 }, heartCounter.digits.Select(Frame));
	}

	[Fact]
	public void ThreatsAreEmittedOnlyWhenOnUpToTheDifficultyOneStrikeAtATimeAndNoTrapAtOne()
	{
		Play(2);
		var threats = Get<ThreatManager>("ThreatManager").threats;
		int Threatening() { return threats.Count(t => t.state == Threat.STATE_THREATENING); }
		Scenes.Run(3);
		Assert.Equal(0, Threatening());
		var most = 0;
		for (var i = 0; i < 50; i++)
		{
			Scenes.Run(0.02f);
			most = System.Math.Max(most, Threatening());
		}
		Assert.Equal(2, most);

		ThreatManager.difficulty = 1;
		// For 1500 frames (30 seconds) at difficulty 1, every threatening threat is reset to
		// docile each frame. Even so, at most one threatens at a time, and the pit trap never
		// does.
		for (var i = 0; i < 1500; i++)
		{
			foreach (var threat in threats.Where(t => t.state == Threat.STATE_THREATENING))
				threat.newState = Threat.STATE_DOCILE;
			Scenes.Run(0.02f);
			Assert.InRange(Threatening(), 0, 1);
			Assert.NotEqual(Threat.STATE_THREATENING, Get<Threat>("PitTrap").state);
		}

		ThreatManager.difficulty = 4;
		// With the thug already activated, difficulty 4 emits no threat for three seconds.
		foreach (var threat in threats)
			threat.newState = threat.gameObject.name == "Thug" ? Threat.STATE_ACTIVATED : Threat.STATE_DOCILE;
		Scenes.Run(3);
		Assert.Equal(0, Threatening());
	}

	[Fact]
	public void ThreatsStrikeOnlyAfterTheirWarning()
	{
		var tangoMover = Fighting(-1);
		var ninjaLeft = Get<ThreatNinja>("NinjaLeft");
		var ninjaRight = Get<ThreatNinja>("NinjaRight");
		// At -1, the couple survives four seconds after the left ninja's warning but not the next
		// second. The right ninja, which was warned earlier, is still only threatening.
		ninjaRight.newState = Threat.STATE_THREATENING;
		Scenes.Run(0.98f);
		ninjaLeft.newState = Threat.STATE_THREATENING;
		Scenes.Run(3.02f);
		Assert.True(tangoMover != null);
		Assert.Equal(Threat.STATE_THREATENING, ninjaRight.state);
		Scenes.Run(1);
		Assert.True(tangoMover == null);
		Assert.Equal(Threat.STATE_ACTIVATED, ninjaLeft.state);

		tangoMover = Fighting(-2);
		var tank = Get<ThreatTank>("Tank");
		var pitTrap = Get<ThreatPitTrap>("PitTrap");
		tank.newState = pitTrap.newState = Threat.STATE_THREATENING;
		Scenes.Run(2.5f);
		// The tank rolls from x 3.5 to x 2.5 in 2.5 seconds.
		Assert.Equal(2.5f, tank.transform.position.x, 4);
		Scenes.Run(1.48f);
		Assert.True(tangoMover != null);
		// It strikes on the frame at 4 seconds, and its attack clone appears at the couple's x of
		// -2.
		Scenes.Run(0.02f);
		Assert.True(tangoMover == null);
		Assert.Equal(-2f, GameObject.Find("TankAttack(Clone)").transform.position.x);
		Assert.Equal(Threat.STATE_THREATENING, pitTrap.state);
		Scenes.Run(6.1f);
		Assert.Equal(Threat.STATE_DOCILE, pitTrap.state);

		// Threatening the couple at 0, the threat spares it until the frame it strikes.
		void Strikes(string threat, float secondsSpared)
		{
			tangoMover = Fighting(0);
			Get<Threat>(threat).newState = Threat.STATE_THREATENING;
			Scenes.Run(secondsSpared);
			Assert.True(tangoMover != null);
			Scenes.Run(0.02f);
			Assert.True(tangoMover == null);
		}
		// The thug spares the couple for 3.98 seconds and the pit trap for 2.98, each striking on
		// the next frame.
		Strikes("Thug", 3.98f);
		Assert.NotNull(GameObject.Find("KnifeAttack(Clone)"));
		Strikes("PitTrap", 2.98f);
	}

	[Fact]
	public void DipsAndRBeatTheirThreatsForFourHeartsEachAndTheHitShakesTheCameraOnce()
	{
		Fighting(0);
		var threats = Get<ThreatManager>("ThreatManager").threats;
		var heartCounter = Get<HeartCounter>("HeartCounter");
		var camera = GameObject.Find("CameraMan").transform;
		// Every threat but the pit trap threatens, and key 3 starts the left dip.
		foreach (var threat in threats.Where(t => t.gameObject.name != "PitTrap"))
			threat.newState = Threat.STATE_THREATENING;
		Input.keys.Add("3");
		Scenes.Run(1.48f);
		// Each step picks the next dip while the one under way hits its threat.
		void Dip(string nextKey, string beaten)
		{
			var hearts = heartCounter.hearts;
			if (nextKey != null)
				Input.keys.Add(nextKey);
			// Each hit shakes the camera 0.2 seconds in. By 0.5 seconds the shake has ended and
			// the threat is defeated, and by 1.0 seconds four hearts have been paid.
			Scenes.Run(0.2f);
			Assert.NotEqual(0f, camera.position.x);
			Scenes.Run(0.3f);
			Assert.Equal(Threat.STATE_DEFEATED, Get<Threat>(beaten).state);
			Assert.Equal(0f, camera.position.x);
			Assert.Equal(-0.3f, camera.position.y);
			Scenes.Run(0.5f);
			Assert.Equal(hearts + 4, heartCounter.hearts);
		}
		Dip("5", "Thug");
		Dip("2", "Tank");
		Dip("6", "NinjaLeft");
		Assert.Equal(Threat.STATE_THREATENING, Get<Threat>("NinjaRight").state);
		Dip(null, "NinjaRight");
		// Expects one gunshot for each of the four hits.
		Assert.Equal(4, log.ToString().Split("plays gunshot").Length - 1);

		Scenes.Run(0.1f);
		var ninjaHearts = heartCounter.hearts;
		Get<Threat>("NinjaLeft").newState = Threat.STATE_THREATENING;
		// The R key beats a freshly threatening ninja within 0.1 seconds, for four hearts.
		Input.keys.Add("r");
		Scenes.Run(0.1f);
		Assert.Equal(Threat.STATE_DEFEATED, Get<Threat>("NinjaLeft").state);
		Assert.Equal(ninjaHearts + 4, heartCounter.hearts);
		Scenes.Run(0.5f);
		Assert.All(threats, t => Assert.Equal(Threat.STATE_DOCILE, t.state));
	}

	[Fact]
	public void StageClearsPastFiftyHeartsOnceNoThreatIsLeftAndSpaceGoesOnToAHarderStage()
	{
		Play(3);
		Scenes.Run(3.02f);
		Get<HeartCounter>("HeartCounter").hearts = 51;
		// Once hearts pass 50, new threats stop on the next frame.
		Scenes.Run(0.02f);
		Assert.False(Get<ThreatManager>("ThreatManager").shouldEmitThreats);
		foreach (var threat in Get<ThreatManager>("ThreatManager").threats)
			threat.newState = threat.gameObject.name == "Thug" ? Threat.STATE_THREATENING : Threat.STATE_DOCILE;
		// While the thug still threatens, the stage-clear message waits at y 6.
		Scenes.Run(2);
		Assert.Equal(6f, Scenes.Y("StageClearMessage"));
		Get<Threat>("Thug").newState = Threat.STATE_DOCILE;
		// Once no threat is left, the message comes down and control is taken from the player.
		Scenes.Run(1.2f);
		Assert.False(Get<TangoMover>("Tango").shouldLetPlayerControl);
		Assert.InRange(Scenes.Y("StageClearMessage"), 1, 5.9f);
		Scenes.Run(10);
		var score = HeartCounter.globalScore;
		Input.keys.Add("space");
		Scenes.Run(0.02f);
		Assert.Equal("PlayScene", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("Cairo(Clone)"));
		Assert.Equal(4, ThreatManager.difficulty);
		Assert.Equal(score, HeartCounter.globalScore);

		Scenes.Run(3.02f);
		Get<HeartCounter>("HeartCounter").hearts = 51;
		Scenes.Run(0.02f);
		foreach (var threat in Get<ThreatManager>("ThreatManager").threats)
			threat.newState = Threat.STATE_DOCILE;
		Scenes.Run(1.2f);
		Input.keys.Add("space");
		Scenes.Run(0.02f);
		// A second clear keeps difficulty at 4 but moves the backdrop on to 2.
		Assert.Equal(4, ThreatManager.difficulty);
		Assert.Equal(2, BackdropManager.backdrop);
	}

	[Fact]
	public void AKilledCoupleBringsInGameOverAndSpaceGoesBackToTheTitleWithNoScore()
	{
		Fighting(0);
		Get<Threat>("Thug").newState = Threat.STATE_THREATENING;
		// At 3.98 seconds the couple still stands and the message waits at y 6; a second later,
		// the message has come down.
		Scenes.Run(3.98f);
		Assert.Equal(6f, Scenes.Y("GameOverMessage"));
		Scenes.Run(1);
		Assert.InRange(Scenes.Y("GameOverMessage"), 1, 5.9f);
		Assert.NotEqual(0, HeartCounter.globalScore);
		Input.keys.Add("space");
		Scenes.Run(0.02f);
		Assert.Equal("TitleScreen", Application.loadedLevelName);
		Assert.Equal(0, HeartCounter.globalScore);
	}

	[Fact]
	public void SceneryTurnsDriftsCyclesStartsTheMusicLateAndPlaysAttacksOnce()
	{
		var starts = new[] { 1, 2 }.Select(seed =>
		{
			// Two seeds, one frame each, must give different fan angles and mist offsets.
			Play(0, seed: seed);
			Scenes.Run(0.02f);
			return (fan: GameObject.Find("FanBlade").transform.eulerAngles.z, mist: Get<Renderer>("Mist").material.mainTextureOffset.x);
		}).ToArray();
		Assert.NotEqual(starts[0].fan, starts[1].fan);
		// More than one frame's turn from 0: the blade starts from a random angle.
		Assert.All(starts, start => Assert.NotInRange(start.fan, 0.5f, 0.7f));
		Assert.NotEqual(starts[0].mist, starts[1].mist);
		Assert.Equal(3f, Get<AudioSource>("Music").time);
		var floor = Get<Renderer>("Floor");
		// Fifty frames of the floor cover all 16 frames of row 1.
		var floorFrames = Enumerable.Range(0, 50).Select(i =>
		{
			Scenes.Run(0.02f);
			Assert.Equal(1f / 16, floor.material.mainTextureOffset.y);
			return Frame(floor);
		}).Distinct().Count();
		Assert.Equal(16, floorFrames);
		// In one second the fan turns 25 to 35 degrees, and at flow speed 1 the mist moves by
		// 0.125.
		Assert.InRange((GameObject.Find("FanBlade").transform.eulerAngles.z - starts[1].fan + 360) % 360, 25, 35);
		Assert.Equal(starts[1].mist + 0.125f, Get<Renderer>("Mist").material.mainTextureOffset.x, 4);

		var tankAttack = ((GameObject)Object.Instantiate(Resources.Load("TankAttack"))).GetComponent<Renderer>();
		var knifeAttack = ((GameObject)Object.Instantiate(Resources.Load("KnifeAttack"))).GetComponent<Renderer>();
		// After 5.5 seconds, the attack clones show frames 7 and 24, having played once.
		Scenes.Run(5.5f);
		Assert.Equal(7f, Frame(tankAttack));
		Assert.Equal(24f, Frame(knifeAttack));
	}

	[Fact]
	public void TestAnimRunsTenFramesASecondForwardThenBackwardMirrored()
	{
		Load("TitleScreen");
		var anim = new GameObject("TestAnim");
		var renderer = anim.AddComponent<Renderer>();
		var textures = anim.AddComponent<TestAnim>().textures = new Texture2D[4];
		for (var i = 0; i < 4; i++)
			textures[i] = new Texture2D { name = "frame" + i };
		// At ten frames a second, 0.16 seconds shows frame 1 and 0.36 seconds shows frame 3.
		// Frames 2 and 0 then play mirrored (scale -1, offset 1) at 0.56 and 0.76 seconds, and
		// frame 0 shows unmirrored at 0.86 seconds.
		foreach (var (seconds, texture, scale) in new[] { (0.16f, 1, 1f), (0.2f, 3, 1f), (0.2f, 2, -1f), (0.2f, 0, -1f), (0.1f, 0, 1f) })
		{
			Scenes.Run(seconds);
			Assert.Same(textures[texture], renderer.material.mainTexture);
			Assert.Equal(scale, renderer.material.mainTextureScale.x);
			Assert.Equal(scale < 0 ? 1f : 0f, renderer.material.mainTextureOffset.x);
		}
	}
}
