/*
 * Drives the example's scenes through the engine stub one frame at a time and checks what the
 * scripts do. Load resets the mouse, the saved progress file and the captured console, then loads
 * a scene at once. Press, Tap and Run each advance frames; Run turns seconds into frames.
 * Assertions read static script fields, Application.loadedLevel, scene objects and the printed
 * lines. All engine state is static and carries over between tests, which is why Load clears it
 * first and tests run one at a time.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job of the scripts, on the example's scenes, then the rules that the jobs rest on.
public class JobTests
{
	/// <summary>
	/// Load redirects the console here, so printed sounds, scene names and opened pages land in
	/// this test's own writer.
	/// </summary>
	readonly StringWriter output = new();

	// A fresh scene, the mouse up and no saved progress but what the test saves; the scene starts on the
	// first frame.
	void Load(string scene, int saved = 0)
	{
		// One frame with the mouse up sets wasDown to false and clears touches, so a button left
		// held by an earlier test cannot make this test's first press look like no change.
		Input.SetMouse(false, 0, 0);
		Engine.Frame();
		// The file is deleted before saving, so only the value given here exists; with saved 0,
		// GetInt returns 0.
		File.Delete("playerprefs.txt");
		if (saved > 0)
			PlayerPrefs.SetInt("levelsgehaald", saved);
		Console.SetOut(output);
		Scenes.Register();
		// Engine.running is false here, so the scene builds at once; its Awake and Start run on
		// the next frame.
		Application.LoadLevel(scene);
	}

	static void Run(float seconds)
	{
		// Run(1.5) is 75 frames at 0.02. Math.Round keeps a quotient such as 74.999 from losing a
		// frame.
		for (int i = (int)Math.Round(seconds / Time.fixedDeltaTime); i > 0; i--)
			Engine.Frame();
	}

	// A finger (touch) or the mouse goes down, or up, over a screen point for one frame.
	static void Press(bool touch, float x, float y, bool down = true)
	{
		// A touch lasts only its one frame, while the mouse state stays until set again.
		if (touch)
			Input.AddTouch(down ? TouchPhase.Began : TouchPhase.Ended, x, y);
		else
			Input.SetMouse(down, x, y);
		Engine.Frame();
	}

	static void Tap(bool touch, float x, float y)
	{
		Press(touch, x, y);
		Press(touch, x, y, false);
	}

	static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

	static Transform At(string name) => GameObject.Find(name).transform;

	/// <summary>
	/// Turns spriteId back into the name held in the scene's collection.
	/// </summary>
	static string Sprite(string name) => Get<tk2dSprite>(name).collection[Get<tk2dSprite>(name).spriteId];

	[Theory, InlineData(true), InlineData(false)]
	public void Play(bool touch)
	{
		Load("menu");
		// (400, 280) lies inside the play button, x 330 to 470 and y 240 to 320.
		Tap(touch, 400, 280);
		Assert.Equal("selectlevel", world.newlevel);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Theory, InlineData(true), InlineData(false)]
	public void MoreGames(bool touch)
	{
		Load("menu");
		// (400, 160) lies inside moregames, y 120 to 200.
		Tap(touch, 400, 160);
		Assert.Contains("open https://play.google.com/store/apps/developer?id=ExampleStudio", output.ToString());
	}

	[Theory, InlineData(true), InlineData(false)]
	public void LevelButtons(bool touch)
	{
		Load("selectlevel", 2);
		world.curlevel = 1;
		Engine.Frame();
		Assert.Equal(new[] { "levelcompleet", "levelopen", "noline" }, new[] { Sprite("redline1"), Sprite("redline2"), Sprite("redline3") });
		// (600, 260) is on redline3 (x 540 to 660), the locked level, so nothing should load.
		Tap(touch, 600, 260);
		Assert.Equal((1, 1), (world.curlevel, Application.loadedLevel));
		// (400, 260) is on redline2, x 340 to 460.
		Tap(touch, 400, 260);
		Assert.Equal((2, "level2", 2), (world.curlevel, world.newlevel, Application.loadedLevel));
	}

	[Fact]
	public void LoadingScreen()
	{
		// Set before loading so the loading scene reads it. 6.9 s is 345 frames, which should
		// still show loading; 10 more frames should reach level3.
		world.newlevel = "level3";
		Load("loading");
		Run(6.9f);
		Assert.Equal(2, Application.loadedLevel);
		Run(0.2f);
		Assert.Equal(5, Application.loadedLevel);
		Assert.Matches("Loading...\n(.|\n)*%: 0\n", output.ToString());
	}

	[Fact]
	public void SettingsAndSavedProgress()
	{
		(Application.targetFrameRate, Time.fixedDeltaTime, RenderSettings.fog) = (0, 0.05f, true);
		Load("menu");
		Engine.Frame();
		Assert.Equal((45, 0.02f, false, AnisotropicFiltering.Enable), (Application.targetFrameRate, Time.fixedDeltaTime, RenderSettings.fog, QualitySettings.anisotropicFiltering));
		Assert.Equal((1, 1), (world.levelsgehaald, PlayerPrefs.GetInt("levelsgehaald")));
		Load("menu", 3);
		Engine.Frame();
		Assert.Equal(3, world.levelsgehaald);
	}

	[Theory, InlineData(true), InlineData(false)]
	public void Gas(bool touch)
	{
		Load("level1");
		WheelCollider back = Get<WheelCollider>("backwheel"), front = Get<WheelCollider>("frontwheel");
		// The brakes are set first to check that the gas press clears them.
		back.brakeTorque = front.brakeTorque = 300;
		// (710, 60) is inside the gas button.
		Press(touch, 710, 60);
		Assert.Equal((300f, 0f, 0f), (back.motorTorque, back.brakeTorque, front.brakeTorque));
		Run(1.5f);
		Assert.True(Get<Rigidbody>("biker").velocity.magnitude / 2 > 3.1f);
		Assert.Equal(120, back.motorTorque);
		Press(touch, 710, 60, false);
		Assert.Equal(0, back.motorTorque);
	}

	// Brakes while moving, reverses once slow; nearly still, a press reverses at once.
	[Theory, InlineData(true), InlineData(false)]
	public void Brake(bool touch)
	{
		Load("level1");
		WheelCollider back = Get<WheelCollider>("backwheel"), front = Get<WheelCollider>("frontwheel");
		var body = Get<Rigidbody>("biker");
		// Two wheels each remove 300 / 50 * 0.02 = 0.12 per frame, so a speed of 2 reaches 0 in
		// about 9 frames, inside the 15 frames of Run(0.3).
		body.velocity.x = 2;
		Press(touch, 90, 60);
		Assert.Equal((300f, 300f), (back.brakeTorque, front.brakeTorque));
		Run(0.3f);
		Assert.Equal((-90f, 0f, 0f), (back.motorTorque, back.brakeTorque, front.brakeTorque));
		Press(touch, 90, 60, false);
		Assert.Equal((0f, 0f, 0f), (back.motorTorque, back.brakeTorque, front.brakeTorque));
		body.velocity.x = 0;
		Press(touch, 90, 60);
		Assert.Equal((-90f, 0f), (back.motorTorque, back.brakeTorque));
		Press(touch, 90, 60, false);
	}

	[Fact]
	public void WheelSpin()
	{
		Load("level1");
		Get<Rigidbody>("biker").velocity.x = 3;
		Run(1);
		// A speed of 3 and radius 0.5 give rpm 3 / π * 60. Over 1 s that is 6 × rpm, or 3 / π *
		// 360 degrees.
		Assert.Equal(3 / MathF.PI * 360, At("backwheel").eulerAngles.z, 0.01);
	}

	[Fact]
	public void CameraFollow()
	{
		Load("level1");
		At("biker").position = new Vector3(6, 2, 0);
		Engine.Frame();
		Assert.Equal((6f, 5.2f, 2f), (At("Main Camera").position.x, At("Main Camera").position.y, At("background").position.x));
		At("biker").position = new Vector3(9, -6, 0);
		Engine.Frame();
		Assert.Equal(6, At("Main Camera").position.x);
	}

	// Falling or touching terrain crashes once; a terrain crash destroys the biker 0.5 s later.
	[Theory, InlineData(false), InlineData(true)]
	public void Crash(bool terrain)
	{
		Load("level2");
		var biker = GameObject.Find("biker");
		// The rock sits at (30, 1). Only the terrain case should leave the biker alive after this
		// frame.
		biker.transform.position = terrain ? At("rock").position : new Vector3(0, -21, 0);
		Engine.Frame();
		Assert.Equal(terrain, (bool)biker);
		biker.transform.position = new Vector3(0, -21, 0);
		// 30 frames; moving below y -21 afterwards must not crash a second time, hence the single
		// "sound dead".
		Run(0.6f);
		Assert.False(biker);
		Assert.Single(Regex.Matches(output.ToString(), "sound dead"));
		Assert.NotNull(GameObject.Find("smoke(Clone)"));
		Assert.Equal(Camera.main.transform.position.x, At("levelfailed").position.x);
	}

	[Fact]
	public void Coin()
	{
		Load("level1");
		var coin = GameObject.Find("coin");
		// The first coin found is the one at x 8; overlapping it fires OnTriggerEnter on both.
		At("biker").position = coin.transform.position;
		Engine.Frame();
		Assert.False(coin);
		Assert.NotNull(GameObject.Find("coinpicked(Clone)"));
		Assert.Contains("sound gem", output.ToString());
	}

	// Finishing the highest unlocked level unlocks the next; replaying an earlier one changes nothing.
	[Theory, InlineData(1, 2), InlineData(3, 3)]
	public void Finish(int reached, int after)
	{
		world.curlevel = 1;
		Load("level1", reached);
		At("biker").position = At("finish").position;
		Engine.Frame();
		Assert.Contains("sound finish", output.ToString());
		// At 1.9 s the panel should still be at x -100; 0.2 s later it should be at the camera's
		// x.
		Run(1.9f);
		Assert.Equal(-100, At("levelcomplete").position.x);
		Run(0.2f);
		Assert.Equal((after, after), (world.levelsgehaald, PlayerPrefs.GetInt("levelsgehaald")));
		Assert.Equal(Camera.main.transform.position.x, At("levelcomplete").position.x);
		Assert.NotNull(GameObject.Find("finisheffect(Clone)"));
	}

	// A device that also sends a touch as a mouse click still moves one level on.
	[Theory, InlineData(true, false), InlineData(false, false), InlineData(true, true)]
	public void NextLevel(bool touch, bool alsoClick)
	{
		world.curlevel = 1;
		Load("level1");
		// With alsoClick the mouse goes down along with the touch, yet the level should move on
		// only once.
		Input.SetMouse(alsoClick, 480, 340);
		Tap(touch, 480, 340);
		Assert.Equal((2, "level2", 2), (world.curlevel, world.newlevel, Application.loadedLevel));
	}

	[Theory, InlineData(true), InlineData(false)]
	public void Restart(bool touch)
	{
		Load("level2");
		var biker = GameObject.Find("biker");
		Tap(touch, 320, 340);
		// level2 is index 4. The old biker is destroyed and a new one built.
		Assert.Equal(4, Application.loadedLevel);
		Assert.False(biker);
		Assert.NotNull(GameObject.Find("biker"));
	}

	// Only the biker switches the power button.
	[Fact]
	public void PowerButton()
	{
		Load("level1");
		// Two triggers overlapping also report, so the coin reaches the power button; the sprite
		// must not change.
		At("coin").position = At("powerbutton").position;
		Engine.Frame();
		Assert.Contains("trigger entercoin", output.ToString());
		Assert.Equal("powerup", Sprite("powerbutton"));
		Assert.Null(GameObject.Find("balk(Clone)"));
		At("biker").position = At("powerbutton").position;
		Engine.Frame();
		Assert.Equal("powerdown", Sprite("powerbutton"));
		Assert.Equal(new Vector3(24, 3, 0), At("balk(Clone)").position);
	}

	[Fact]
	public void SoundEffect()
	{
		Load("level1");
		// The camera's position prints through Vector3.ToString as (0, 4.2, -10).
		Get<spiecsound>("Main Camera").playsound(new AudioClip { name = "horn" });
		Assert.Contains("sound horn at (0, 4.2, -10)", output.ToString());
	}

	// Without a GUIText the counter says so and disables itself.
	[Fact]
	public void FrameCounter()
	{
		Load("level1");
		// This object has no GUIText, unlike the scene's "fps".
		var bare = new GameObject().AddComponent<FramesPerSecond>();
		Run(0.6f);
		// One frame every 0.02 s reads as 50 frames per second.
		Assert.Equal("50.00", Get<GUIText>("fps").text);
		Assert.False(bare.enabled);
		Assert.Contains("FramesPerSecond needs a GUIText component!", output.ToString());
	}

	[Theory, InlineData(true), InlineData(false)]
	public void TapToSpawn(bool touch)
	{
		Load("level1");
		// (496, 240) is 96 pixels right of center, 96 × 10 / 480 = 2 world units, at the camera's
		// y of 4.2.
		Tap(touch, 496, 240);
		Assert.Equal(new Vector3(2, 4.2f, 0), At("splash(Clone)").position);
		Run(5);
		Assert.Null(GameObject.Find("splash(Clone)"));
	}

	[Fact]
	public void Spin()
	{
		Load("level1");
		At("spinner").eulerAngles = new Vector3(30, 0, 0);
		Run(1);
		// DegreesZ 90 over 1 s should give 90 on z, while x is expected back at 0.
		Assert.Equal((0f, 90f), (At("spinner").eulerAngles.x, MathF.Round(At("spinner").eulerAngles.z, 3)));
	}

	[Fact]
	public void Ship()
	{
		Load("level1");
		Engine.Frame();
		// Speed -0.05 per frame moves the ship from 20 to 19.95.
		Assert.Equal(19.95f, At("ship").position.x);
		At("ship").position.x = -19.96f;
		Engine.Frame();
		Assert.Equal(65, At("ship").position.x);
	}

	// The cap holds only below the water level.
	[Fact]
	public void SinkSpeed()
	{
		Load("level1");
		var body = Get<Rigidbody>("biker");
		// Above the water a fall of -5 is kept; at y -1 it should be capped to MinSinkVelocity -1.
		body.velocity.y = -5;
		Engine.Frame();
		Assert.Equal(-5, body.velocity.y);
		At("biker").position.y = -1;
		Engine.Frame();
		Assert.Equal(-1, body.velocity.y);
	}

	[Fact]
	public void Waves()
	{
		Load("level1");
		Run(1);
		// WaveHeight 0.5 around the buoy's start y of -2, at WaveSpeed 1.
		Assert.Equal(-2 + MathF.Sin(Time.time) * 0.5f, At("buoy").position.y);
	}

	[Fact]
	public void Bubbles()
	{
		Load("level1");
		At("biker").position.y = -1;
		Engine.Frame();
		Assert.Equal(new Vector3(0, -1, -2), At("Bubbles1(Clone)").position);
		Assert.Equal((new Vector3(0, -1, -2), At("biker")), (At("Bubbles2(Clone)").position, At("Bubbles2(Clone)").parent));
		// Renaming the first clone shows that the next frame makes no new Bubbles1.
		GameObject.Find("Bubbles1(Clone)").name = "first";
		Engine.Frame();
		Assert.Null(GameObject.Find("Bubbles1(Clone)"));
	}
}
