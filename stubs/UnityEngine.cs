// Stand-in for the Unity engine (UnityEngine), which is not rebuilt here: objects and components, a player
// loop that the host runs one frame at a time (Engine.Frame), plain wheel physics along x, box triggers,
// touches and the mouse set by the host, scenes built by the host's code, PlayerPrefs in a text file, and
// sound and web pages as printed lines. Only the members that the game's scripts and the host use.
using System.Collections;
using System.Reflection;

namespace UnityEngine;

public class Object
{
	public string name;

	internal bool destroyed;

	GameObject Owner => this as GameObject ?? (this as Component)?.gameObject;

	// False for null and for what Destroy took out of the scene.
	public static implicit operator bool(Object o) => o is not null && !(o.Owner ?? o).destroyed;

	// Copies the whole GameObject, its components and their field values, and returns the copy's own
	// GameObject or component of the kind handed in.
	public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
	{
		GameObject from = original.Owner, copy = new GameObject(from.name + "(Clone)") { tag = from.tag };
		copy.components.Clear();
		foreach (var c in from.components)
		{
			var k = (Component)c.MemberwiseClone();
			k.gameObject = copy;
			copy.components.Add(k);
		}
		copy.transform.position = position;
		copy.transform.parent = null;
		return original is GameObject ? copy as T : copy.GetComponent(original.GetType()) as T;
	}

	public static void Destroy(Object o)
	{
		o.Owner.destroyed = true;
		Engine.Forget(o.Owner);
	}
}

public class GameObject : Object
{
	public string tag = "Untagged";

	internal bool active = true;

	internal List<Component> components = new();

	public GameObject(string name = "GameObject")
	{
		this.name = name;
		AddComponent<Transform>();
		Engine.objects.Add(this);
	}

	public Transform transform => (Transform)components[0];

	public Rigidbody rigidbody => GetComponent<Rigidbody>();

	public T AddComponent<T>() where T : Component, new()
	{
		var c = new T { gameObject = this };
		components.Add(c);
		return c;
	}

	public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

	public T GetComponent<T>() where T : Component => GetComponent(typeof(T)) as T;

	// A prefab waits unseen, inactive; its copies are active.
	public void SetActive(bool value) => active = value;

	public static GameObject Find(string name) => Engine.objects.Find(o => o.active && o.name == name);
}

public class Component : Object
{
	public GameObject gameObject { get; internal set; }

	public Transform transform => gameObject.transform;

	public Rigidbody rigidbody => gameObject.rigidbody;

	public GUITexture guiTexture => gameObject.GetComponent<GUITexture>();

	public GUIText guiText => gameObject.GetComponent<GUIText>();

	public Component GetComponent(Type type) => gameObject.GetComponent(type);
}

public class Behaviour : Component
{
	public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
	public static void print(object message) => Debug.Log(message);

	public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

	public Coroutine StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine);
}

public class Transform : Component
{
	public Vector3 position;

	public Vector3 eulerAngles;

	public Transform parent;

	public Quaternion localRotation { set => eulerAngles = default; }

	public void Rotate(float x, float y, float z) => eulerAngles += new Vector3(x, y, z);
}

public class Rigidbody : Component
{
	public Vector3 velocity;

	public float mass = 1;
}

// A box of size x by y around its object's position.
public class Collider : Component
{
	public bool isTrigger;

	public Vector2 size = new(1, 1);
}

// Drives the Rigidbody of its parent object along x.
public class WheelCollider : Component
{
	public float motorTorque, brakeTorque, rpm, radius = 0.5f;
}

public class GUITexture : Behaviour
{
	public Rect pixelInset;

	public bool HitTest(Vector3 point) => point.x >= pixelInset.x && point.x < pixelInset.x + pixelInset.width
		&& point.y >= pixelInset.y && point.y < pixelInset.y + pixelInset.height;
}

public class GUIText : Behaviour
{
	public string text;
}

// An 800 x 480 screen.
public class Camera : Behaviour
{
	public float orthographicSize = 5;

	public static Camera main => Engine.objects.Where(o => o.active).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c);

	public Ray ScreenPointToRay(Vector3 point)
	{
		float unit = 2 * orthographicSize / 480;
		return new Ray { origin = transform.position + new Vector3((point.x - 400) * unit, (point.y - 240) * unit, 0) };
	}
}

public class AudioClip : Object
{
}

public class AudioSource : Behaviour
{
	public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Debug.Log("sound " + clip.name + " at " + position);
}

public static class Application
{
	static (string name, Action build)[] scenes = { };

	public static int targetFrameRate, loadedLevel;

	public static ThreadPriority backgroundLoadingPriority;

	// The host's call: the scenes in build order, each with the code that builds its objects.
	public static void RegisterScenes(params (string name, Action build)[] list) => scenes = list;

	static int Index(string name)
	{
		int i = Array.FindIndex(scenes, s => s.name == name);
		return i >= 0 ? i : throw new ArgumentException("no scene named " + name);
	}

	// Asked for during a frame, the scene loads at the next one, so the frame runs to its end; the host's load is at once.
	public static void LoadLevel(string name)
	{
		if (Engine.running)
			LoadLevelAsync(Index(name));
		else
			Load(Index(name));
	}

	public static AsyncOperation LoadLevelAsync(string name) => LoadLevelAsync(Index(name));

	// Loads at the next frame.
	public static AsyncOperation LoadLevelAsync(int index)
	{
		var operation = new AsyncOperation();
		Engine.pending = () =>
		{
			Load(index);
			operation.isDone = true;
			operation.progress = 1;
		};
		return operation;
	}

	static void Load(int index)
	{
		foreach (var o in Engine.objects.ToArray())
			Object.Destroy(o);
		loadedLevel = index;
		Debug.Log("scene " + scenes[index].name);
		scenes[index].build();
	}

	public static void OpenURL(string url) => Debug.Log("open " + url);
}

public static class Input
{
	static List<Touch> touches = new();

	static bool down, wasDown;

	public static Vector3 mousePosition;

	public static int touchCount => touches.Count;

	public static Touch GetTouch(int index) => touches[index];

	public static bool GetMouseButtonDown(int button) => down && !wasDown;

	internal static bool mouseWentUp => wasDown && !down;

	// The host's calls: a touch for the next frame, and the mouse button's state and position.
	public static void AddTouch(TouchPhase phase, float x, float y) => touches.Add(new Touch { phase = phase, position = new Vector2(x, y) });

	public static void SetMouse(bool held, float x, float y)
	{
		down = held;
		mousePosition = new Vector3(x, y, 0);
	}

	internal static void EndFrame()
	{
		touches.Clear();
		wasDown = down;
	}
}

public static class PlayerPrefs
{
	const string SaveFile = "playerprefs.txt";

	static Dictionary<string, int> Read() => File.Exists(SaveFile)
		? File.ReadLines(SaveFile).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new();

	public static int GetInt(string key) => Read().GetValueOrDefault(key);

	public static void SetInt(string key, int value)
	{
		var all = Read();
		all[key] = value;
		File.WriteAllLines(SaveFile, all.Select(p => p.Key + "=" + p.Value));
	}
}

// The player loop, which the host runs one frame at a time.
public static class Engine
{
	internal static List<GameObject> objects = new();

	internal static Action pending;

	static HashSet<MonoBehaviour> awake = new();

	static List<(MonoBehaviour owner, IEnumerator routine, float until, int frame)> routines = new();

	static HashSet<(Collider, Collider)> touching = new();

	static List<GameObject> pressed = new();

	static int frame;

	internal static bool running;

	public static void Frame()
	{
		running = true;
		var load = pending;
		pending = null;
		load?.Invoke();
		frame++;
		Time.deltaTime = Time.fixedDeltaTime;
		Time.time += Time.deltaTime;
		var fresh = Behaviours().Where(awake.Add).ToList();
		foreach (var b in fresh)
			Call(b, "Awake");
		foreach (var b in fresh)
			if (b.enabled)
				Call(b, "Start");
		Send("FixedUpdate");
		Physics();
		if (Input.GetMouseButtonDown(0))
		{
			pressed = objects.Where(o => o.active && o.GetComponent<GUITexture>()?.HitTest(Input.mousePosition) == true).ToList();
			pressed.ForEach(o => Send(o, "OnMouseDown"));
		}
		else if (Input.mouseWentUp)
			pressed.ForEach(o => Send(o, "OnMouseUp"));
		Send("Update");
		foreach (var r in routines.ToList())
			if (frame > r.frame && Time.time >= r.until)
			{
				routines.Remove(r);
				Step(r.owner, r.routine);
			}
		Input.EndFrame();
		running = false;
	}

	static void Physics()
	{
		float dt = Time.deltaTime;
		var live = objects.Where(o => o.active).ToList();
		foreach (var w in live.Select(o => o.GetComponent<WheelCollider>()).Where(w => w))
		{
			var body = w.transform.parent?.rigidbody;
			if (!body)
				continue;
			// Torque over mass times radius; the brake works against the motion and never reverses it.
			float k = body.mass * w.radius, v = body.velocity.x + w.motorTorque / k * dt, brake = w.brakeTorque / k * dt;
			body.velocity.x = v > 0 ? Math.Max(0, v - brake) : Math.Min(0, v + brake);
			w.rpm = body.velocity.x / (2 * MathF.PI * w.radius) * 60;
		}
		foreach (var body in live.Select(o => o.rigidbody).Where(b => b))
			body.transform.position += body.velocity * dt;
		var colliders = live.Select(o => o.GetComponent<Collider>()).Where(c => c).ToList();
		for (int i = 0; i < colliders.Count; i++)
			for (int j = i + 1; j < colliders.Count; j++)
			{
				Collider a = colliders[i], b = colliders[j];
				Vector3 p = a.transform.position, q = b.transform.position;
				if (!(a.isTrigger || b.isTrigger) || Math.Abs(p.x - q.x) * 2 >= a.size.x + b.size.x || Math.Abs(p.y - q.y) * 2 >= a.size.y + b.size.y)
					touching.Remove((a, b));
				else if (touching.Add((a, b)))
				{
					Send(a.gameObject, "OnTriggerEnter", b);
					Send(b.gameObject, "OnTriggerEnter", a);
				}
			}
	}

	// A destroyed object leaves the scene and the loop's records.
	internal static void Forget(GameObject o)
	{
		objects.Remove(o);
		awake.RemoveWhere(b => b.gameObject == o);
		touching.RemoveWhere(pair => pair.Item1.gameObject == o || pair.Item2.gameObject == o);
	}

	static List<MonoBehaviour> Behaviours() => objects.Where(o => o.active).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

	static void Send(string message)
	{
		foreach (var b in Behaviours())
			if (awake.Contains(b) && b.enabled)
				Call(b, message);
	}

	static void Send(GameObject o, string message, object argument = null)
	{
		foreach (var b in o.components.OfType<MonoBehaviour>().ToList())
			Call(b, message, argument);
	}

	// Finds the message by name, public or not; one that returns IEnumerator runs as a coroutine.
	static void Call(MonoBehaviour b, string message, object argument = null)
	{
		var m = b ? b.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance) : null;
		object[] arguments = m?.GetParameters().Length > 0 ? new[] { argument } : null;
		if (m?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, arguments, null) is IEnumerator routine)
			b.StartCoroutine(routine);
	}

	internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
	{
		Step(owner, routine);
		return new Coroutine();
	}

	// Runs a coroutine to its next yield: null waits a frame, WaitForSeconds until Time.time reaches its end.
	static void Step(MonoBehaviour owner, IEnumerator routine)
	{
		if (owner && routine.MoveNext())
			routines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), frame));
	}
}

public struct Vector3
{
	public float x, y, z;

	public Vector3(float x, float y, float z)
	{
		this.x = x;
		this.y = y;
		this.z = z;
	}

	public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

	public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);

	public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);

	public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);

	public override string ToString() => $"({x}, {y}, {z})";
}

public struct Vector2
{
	public float x, y;

	public Vector2(float x, float y)
	{
		this.x = x;
		this.y = y;
	}
}

public struct Quaternion
{
	public static Quaternion identity => default;
}

public struct Ray
{
	public Vector3 origin;
}

public struct Rect
{
	public float x, y, width, height;

	public Rect(float x, float y, float width, float height)
	{
		this.x = x;
		this.y = y;
		this.width = width;
		this.height = height;
	}
}

public enum TouchPhase { Began, Ended }

public struct Touch
{
	public TouchPhase phase;

	public Vector2 position;
}

public enum AnisotropicFiltering { Disable, Enable }

public enum ThreadPriority { Low }

public class WaitForSeconds
{
	internal float seconds;

	public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public class Coroutine
{
}

public class AsyncOperation
{
	public bool isDone;

	public float progress;
}

public class RequireComponent : Attribute
{
	public RequireComponent(Type type)
	{
	}
}

public static class Time
{
	public static float time, deltaTime, fixedDeltaTime = 0.02f, timeScale = 1;
}

public static class Mathf
{
	public static float Sin(float f) => MathF.Sin(f);
}

public static class QualitySettings
{
	public static int masterTextureLimit, pixelLightCount, antiAliasing;

	public static AnisotropicFiltering anisotropicFiltering;
}

public static class RenderSettings
{
	public static bool fog;
}

public static class Debug
{
	public static void Log(object message) => Console.WriteLine(message);
}
