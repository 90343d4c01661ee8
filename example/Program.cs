// The host's part, which the Unity player does in the game: registers the scenes, loads scene 0, then runs
// frames for the commands read from standard input, one a line: touch X Y, lift X Y, press X Y, release,
// wait SECONDS.
using System.Globalization;
using UnityEngine;

// Register must come first, because LoadLevel looks the name up in the registered list.
// Engine.running is still false here, so "menu" is built at once rather than at the next frame.
Scenes.Register();
Application.LoadLevel("menu");
// One frame before any input, so the menu's behaviours get Awake and Start before the first
// command.
Engine.Frame();
// The loop ends when ReadLine returns null at the end of standard input.
for (string line; (line = Console.ReadLine()) != null;)
{
	// Every command except wait runs exactly one frame. A touch is therefore seen for one frame
	// only, since Input.EndFrame clears the touch list.
	int frames = 1;
	try
	{
		// A blank line leaves words empty, so words[0] throws IndexOutOfRangeException and the
		// line is reported as unreadable.
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// The invariant culture makes "1.5" parse the same under any locale. A missing argument
		// throws IndexOutOfRangeException and a non-number throws FormatException; both are caught
		// below.
		float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
		switch (words[0])
		{
			case "touch": Input.AddTouch(TouchPhase.Began, Number(1), Number(2)); break;
			case "lift": Input.AddTouch(TouchPhase.Ended, Number(1), Number(2)); break;
			case "press": Input.SetMouse(true, Number(1), Number(2)); break;
			// No coordinates are needed: the engine sends OnMouseUp to the objects it recorded at
			// the press, whatever the position.
			case "release": Input.SetMouse(false, Input.mousePosition.x, Input.mousePosition.y); break;
			// Seconds become frames: with fixedDeltaTime 0.02, "wait 1" gives 50 frames. "wait
			// 0.001" rounds to 0 and is raised to 1, so a wait always advances time.
			case "wait": frames = Math.Max(1, (int)Math.Round(Number(1) / Time.fixedDeltaTime)); break;
			default: throw new FormatException();
		}
	}
	catch (Exception e) when (e is FormatException or IndexOutOfRangeException)
	{
		Console.WriteLine("can't read: " + line);
		// Skips the frame loop, so an unreadable line runs no frame.
		continue;
	}
	for (int i = 0; i < frames; i++)
		Engine.Frame();
}

// The scenes in build order, each building only the objects that the scripts look up or are handed: a sprite
// is a name, a clip a named AudioClip, an effect an inactive prefab.
public static class Scenes
{
	/// <summary>
	/// The order sets Application.loadedLevel: menu 0, selectlevel 1, loading 2, level1 3, level2
	/// 4, level3 5. Only level2 gets the rock.
	/// </summary>
	public static void Register() => Application.RegisterScenes(("menu", Menu), ("selectlevel", SelectLevel), ("loading", Loading),
		("level1", () => Level(false)), ("level2", () => Level(true)), ("level3", () => Level(false)));

	/// <summary>
	/// The GameObject constructor adds the object to Engine.objects, so everything made here is in
	/// the current scene and goes at the next load.
	/// </summary>
	static GameObject Make(string name, float x = 0, float y = 0, float z = 0)
	{
		var o = new GameObject(name);
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	/// <summary>
	/// Find, Behaviours and Physics skip inactive objects, so the original neither runs nor
	/// collides. Instantiate's copies are new GameObjects and start active.
	/// </summary>
	static GameObject Prefab(string name)
	{
		var o = Make(name);
		o.SetActive(false);
		return o;
	}

	/// <summary>
	/// The engine reports a pair only when at least one side is a trigger, each box 1 by 1 by
	/// default.
	/// </summary>
	static GameObject Trigger(string name, float x, float y)
	{
		var o = Make(name, x, y);
		o.AddComponent<Collider>().isTrigger = true;
		return o;
	}

	// A button is a GUITexture over a rectangle of the 800 x 480 screen.
	static T Button<T>(string name, float x, float y, float width = 140, float height = 80) where T : Component, new()
	{
		var o = Make(name);
		// HitTest uses only this screen rectangle. "play" at (330, 240) covers x 330 to 470 and y
		// 240 to 320.
		o.AddComponent<GUITexture>().pixelInset = new Rect(x, y, width, height);
		return o.AddComponent<T>();
	}

	static void Menu()
	{
		Make("Main Camera").AddComponent<Camera>();
		Make("world").AddComponent<world>();
		Button<playgame>("play", 330, 240);
		Button<moregames>("moregames", 330, 120);
	}

	static void SelectLevel()
	{
		Make("Main Camera").AddComponent<Camera>();
		Make("world").AddComponent<world>();
		// The buttons sit at x 140, 340 and 540, each 120 wide. spriteId indexes this array, so
		// its order decides which name a sprite shows.
		for (int n = 1; n <= 3; n++)
			Button<levelknop>("redline" + n, 200 * n - 60, 200, 120, 120).gameObject.AddComponent<tk2dSprite>().collection = new[] { "levelopen", "levelcompleet", "noline" };
	}

	static void Loading() => Make("loading").AddComponent<loadinglevel>();

	static void Level(bool obstacle)
	{
		Make("world").AddComponent<world>();
		var biker = Make("biker", 0, 1);
		// Mass 100 times wheel radius 0.5 gives k = 50 in the engine's wheel physics. A motor
		// torque of 300 adds 300 / 50 * 0.02 = 0.12 to x speed per frame, for each wheel.
		biker.AddComponent<Rigidbody>().mass = 100;
		biker.AddComponent<Collider>();
		// Each effect is an inactive prefab and each clip only a name, which
		// AudioSource.PlayClipAtPoint prints as "sound <name> at <position>".
		var crash = biker.AddComponent<dead>();
		crash.biker = biker;
		crash.CFXM_SmokeExplosionAlt = Prefab("smoke");
		crash.CFXM_coinpicked = Prefab("coinpicked");
		crash.CFXM_finish = Prefab("finisheffect");
		crash.gemSound = new AudioClip { name = "gem" };
		crash.deadSound = new AudioClip { name = "dead" };
		crash.finishSound = new AudioClip { name = "finish" };
		var bubbles = biker.AddComponent<Bubbles>();
		bubbles.Bubbles1 = Prefab("Bubbles1").transform;
		bubbles.Bubbles2 = Prefab("Bubbles2").transform;
		biker.AddComponent<SinkSpeed>().MinSinkVelocity = -1;
		WheelCollider Wheel(string name, float x)
		{
			var wheel = Make(name, x, 0.5f);
			// Physics finds the Rigidbody to drive through this parent link; without it the wheel
			// is skipped.
			wheel.transform.parent = biker.transform;
			// The assignment's value is the new WheelCollider, so one line both links WheelSpin to
			// it and returns it.
			return wheel.AddComponent<WheelSpin>().attachwheel = wheel.AddComponent<WheelCollider>();
		}
		WheelCollider back = Wheel("backwheel", -0.7f), front = Wheel("frontwheel", 0.7f);
		// Gas covers x 640 to 780 and y 20 to 100; the brake button below covers x 20 to 160.
		var gas = Button<Accelerator>("gas", 640, 20);
		(gas.backWheel, gas.frontWheel, gas.biker) = (back, front, biker);
		var stop = Button<brake>("brake", 20, 20);
		(stop.backWheel, stop.frontWheel, stop.biker) = (back, front, biker);
		// With orthographicSize 5, one pixel is 10 / 480 world units. Screen point (496, 240) maps
		// to world (2, 4.2).
		var camera = Make("Main Camera", 0, 4.2f, -10);
		camera.AddComponent<Camera>();
		camera.AddComponent<spiecsound>();
		var follow = camera.AddComponent<followplayer>();
		(follow.Player, follow.background) = (biker, Make("background", 0, 0, 5));
		// Both coins share a name, so GameObject.Find returns the first active one, at x 8.
		Trigger("coin", 8, 1).tag = "coin";
		Trigger("coin", 14, 1).tag = "coin";
		var power = Trigger("powerbutton", 20, 1).AddComponent<powersbutton>();
		power.gameObject.AddComponent<tk2dSprite>().collection = new[] { "powerup", "powerdown" };
		(power.balk, power.balkpositie) = (Prefab("balk"), Make("balkpositie", 24, 3));
		Trigger("finish", 40, 1).tag = "Finish";
		if (obstacle)
			Trigger("rock", 30, 1).tag = "terrain";
		// HitTest ignores the parent's position, so these buttons answer presses wherever their
		// parent is placed.
		Button<restart>("restart", 250, 300).transform.parent = Make("levelfailed", -100).transform;
		Button<nextlevel>("nextlevel", 410, 300).transform.parent = Make("levelcomplete", -100).transform;
		var ship = Make("ship", 20, -1).AddComponent<Ship>();
		(ship.Speed, ship.StartX, ship.EndX) = (-0.05f, -20, 60);
		var wave = Make("buoy", 10, -2).AddComponent<WaveSimulator>();
		(wave.WaveSpeed, wave.WaveHeight) = (1, 0.5f);
		Make("spinner", 5, -2).AddComponent<ObjectSpin>().DegreesZ = 90;
		Make("fps").AddComponent<GUIText>().gameObject.AddComponent<FramesPerSecond>();
		Make("spawner").AddComponent<InstantiatePrefab>().prefab = Prefab("splash").transform;
	}
}
