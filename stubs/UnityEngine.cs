// Stand-in for the Unity engine (4.x API), not the engine itself: only the types and members that
// src/ and the host call, each doing its plain work, and a player loop (Engine.Frame) that the host
// drives. Parents carry their children's position and activity, not their rotation. It prints what
// a player would notice: levels loading, URLs, quitting, sounds, saved PlayerPrefs and Debug.Log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public class Object {
	string objectName;
	internal bool destroyed;
	public virtual string name { get { return objectName; } set { objectName = value; } }
	public static implicit operator bool(Object o) { return o != null && !o.destroyed; }
	public override string ToString() { return GetType().Name; }

	/// <summary>
	/// Only a GameObject can be copied here, and only its own components, field by field. Children
	/// are not cloned and fields still point at the original's objects, unlike Unity, which copies
	/// the whole hierarchy and redirects references inside it to the copies.
	/// </summary>
	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
		GameObject source = (GameObject)original;
		GameObject copy = new GameObject(source.name + "(Clone)");
		copy.tag = source.tag;
		foreach (Component c in source.components.Skip(1)) {
			Component clone = (Component)c.MemberwiseClone();
			if (clone is MonoBehaviour) ((MonoBehaviour)clone).started = false;
			copy.Attach(clone);
		}
		copy.transform.position = position;
		copy.transform.rotation = rotation;
		return copy;
	}

	public static void Destroy(Object o) { if (o) Engine.doomed.Add(o); }

	public static Object FindObjectOfType(Type type) {
		return Engine.Active().SelectMany(g => g.components).FirstOrDefault(c => type.IsInstanceOfType(c));
	}
}

public sealed class GameObject : Object {
	internal List<Component> components = new List<Component>();
	bool active = true;
	public string tag = "Untagged";

	public GameObject(string name) {
		this.name = name;
		Engine.objects.Add(this);
		Attach(new Transform());
	}

	public Transform transform { get { return (Transform)components[0]; } }
	public GameObject gameObject { get { return this; } }
	public bool activeSelf { get { return active; } }
	public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
	public void SetActive(bool value) { active = value; }
	public Collider collider { get { return GetComponent<Collider>(); } }
	public Renderer renderer { get { return GetComponent<Renderer>(); } }
	public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
	public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c) && c); }
	public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
	public Component AddComponent(Type type) { return Attach((Component)Activator.CreateInstance(type)); }

	internal Component Attach(Component c) {
		c.gameObject = this;
		components.Add(c);
		return c;
	}

	/// <summary>
	/// The name is matched whole, without Unity's support for a path such as parent/child.
	/// </summary>
	public static GameObject Find(string name) { return Engine.Active().FirstOrDefault(g => g.name == name); }
	public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Active().Where(g => g.tag == tag).ToArray(); }
}

public class Component : Object {
	public GameObject gameObject { get; internal set; }
	public Transform transform { get { return gameObject.transform; } }
	public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
	public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
	public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	public Collider collider { get { return GetComponent<Collider>(); } }
	public Renderer renderer { get { return GetComponent<Renderer>(); } }
	public Camera camera { get { return GetComponent<Camera>(); } }
	public AudioSource audio { get { return GetComponent<AudioSource>(); } }
}

public class Behaviour : Component {
	public bool enabled = true;
	public override string ToString() { return base.ToString() + (enabled ? "" : " disabled"); }
}

public class MonoBehaviour : Behaviour {
	internal bool started;
	public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }
}

public enum Space { World, Self }

public class Transform : Component {
	Transform parentTransform;
	public Vector3 localPosition;
	public Quaternion rotation = Quaternion.identity;

	public Transform parent {
		get { return parentTransform; }
		set { Vector3 p = position; parentTransform = value; position = p; }
	}
	public Vector3 position {
		get { return parent == null ? localPosition : parent.position + localPosition; }
		set { localPosition = parent == null ? value : value - parent.position; }
	}
	public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }

	public void Translate(Vector3 translation, Space relativeTo) {
		position = position + (relativeTo == Space.World ? translation : rotation * translation);
	}

	public void LookAt(Transform target) {
		Vector3 d = target.position - position;
		float yaw = Mathf.Rad2Deg * (float)Math.Atan2(d.x, d.z);
		float pitch = Mathf.Rad2Deg * (float)Math.Atan2(-d.y, Math.Sqrt(d.x * d.x + d.z * d.z));
		rotation = Quaternion.Euler(pitch, yaw, 0);
	}

	public override string ToString() {
		return ((position.Equals(new Vector3()) ? "" : "position " + position) + (rotation.Equals(Quaternion.identity) ? "" : " rotation " + rotation)).Trim();
	}
}

public class Collider : Component {
	public bool enabled = true;
	public override string ToString() { return enabled ? "" : "Collider disabled"; }
}

public class Collision {
	public Collider collider;
	public GameObject gameObject { get { return collider.gameObject; } }
	public Transform transform { get { return collider.transform; } }
}

public class Material {
	public Color color = new Color(1, 1, 1, 1);
}

public class Renderer : Component {
	public Material material = new Material();
	/// <summary>
	/// A settable field here, which the host's set command flips; in Unity isVisible is read-only
	/// and follows whether a camera renders the object.
	/// </summary>
	public bool isVisible = true;
	public override string ToString() { return "Renderer alpha " + material.color.a + (isVisible ? "" : " not visible"); }
}

public class Camera : Behaviour { }
public class Animation : Behaviour { }
public class AudioClip : Object { }
public class Texture2D : Object { }
public class GUISkin : Object { }
public class HideInInspector : Attribute { }

public class AudioListener : Behaviour {
	internal static float level = 1;
	public static float volume {
		get { return level; }
		set { if (value != level) Console.WriteLine("Volume " + value); level = value; }
	}
}

public class AudioSource : Behaviour {
	public AudioClip clip;
	public bool isPlaying;
	string Sound(AudioClip c) { return "Sound " + (c ? c.name : name); }
	public void Play() { isPlaying = true; Console.WriteLine(Sound(clip) + " plays"); }
	public void Stop() { isPlaying = false; Console.WriteLine(Sound(clip) + " stops"); }
	public void PlayOneShot(AudioClip c) { Console.WriteLine(Sound(c) + " plays"); }
	public override string ToString() { return base.ToString() + (isPlaying ? " playing " + (clip ? clip.name : "") : ""); }
}

public class ParticleSystem : Component {
	public float time;
	public void Simulate(float t) { time += t; }
	public override string ToString() { return "ParticleSystem time " + time; }
}

public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	public override string ToString() { return string.Format("({0:0.###}, {1:0.###}, {2:0.###})", x, y, z); }
}

public struct Quaternion {
	public float x, y, z, w;
	public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

	// The engine's order: z first, then x, then y.
	public static Quaternion Euler(float x, float y, float z) {
		return Axis(0, y) * Axis(1, x) * Axis(2, z);
	}

	static Quaternion Axis(int axis, float degrees) {
		float h = degrees * Mathf.Deg2Rad / 2, s = (float)Math.Sin(h), c = (float)Math.Cos(h);
		return axis == 0 ? new Quaternion(0, s, 0, c) : axis == 1 ? new Quaternion(s, 0, 0, c) : new Quaternion(0, 0, s, c);
	}

	public static Quaternion operator *(Quaternion a, Quaternion b) {
		return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
	}

	public static Vector3 operator *(Quaternion q, Vector3 v) {
		Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
		return new Vector3(r.x, r.y, r.z);
	}

	public override string ToString() { return string.Format("({0:0.###}, {1:0.###}, {2:0.###}, {3:0.###})", x, y, z, w); }
}

public struct Color {
	public float r, g, b, a;
	public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
}

public static class Mathf {
	public const float Deg2Rad = (float)Math.PI / 180, Rad2Deg = 180 / (float)Math.PI;
	public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0, 1); }
	/// <summary>
	/// C#'s % keeps the sign of t, so for negative t this differs from Unity, which wraps t into
	/// the positive range first.
	/// </summary>
	public static float PingPong(float t, float length) { return length - Math.Abs(t % (2 * length) - length); }
	public static float Max(float a, float b) { return Math.Max(a, b); }
}

public static class Random {
	static System.Random random = new System.Random();
	public static int Range(int min, int max) { return random.Next(min, max); }
}

public static class Time {
	/// <summary>
	/// Engine.Frame advances time by a fixed 0.02 s times timeScale each frame, where Unity uses
	/// measured frame times.
	/// </summary>
	public static float deltaTime, time, timeScale = 1;
}

public static class Screen {
	public static bool lockCursor;
}

public static class Debug {
	public static void Log(object message) { Console.WriteLine(message); }
}

public class AsyncOperation {
	public bool isDone;
}

public class WaitForSeconds {
	internal float until;
	public WaitForSeconds(float seconds) { until = Time.time + seconds; }
}

public static class Application {
	internal static string[] levels = new string[0];
	internal static Action<string> build;
	internal static string pending;
	internal static AsyncOperation pendingOperation;
	internal static bool quit;
	public static string loadedLevelName;

	public static void LoadLevel(int index) {
		if (index >= 0 && index < levels.Length) LoadLevel(levels[index]);
		else Console.WriteLine("Level " + index + " couldn't be loaded: it is not in the build");
	}

	public static void LoadLevel(string name) {
		if (levels.Contains(name)) pending = name;
		else Console.WriteLine("Level '" + name + "' couldn't be loaded: it is not in the build");
	}

	/// <summary>
	/// The load finishes and isDone turns true at the end of the same frame, unlike Unity, which
	/// loads over several frames.
	/// </summary>
	public static AsyncOperation LoadLevelAsync(string name) {
		LoadLevel(name);
		return pendingOperation = new AsyncOperation();
	}

	public static void Quit() { quit = true; Console.WriteLine("The game quits"); }
	public static void OpenURL(string url) { Console.WriteLine("Opening URL " + url); }
}

public static class PlayerPrefs {
	/// <summary>
	/// Kept only in memory and cleared by Engine.Reset, unlike Unity, which keeps PlayerPrefs
	/// between runs.
	/// </summary>
	internal static Dictionary<string, int> ints = new Dictionary<string, int>();
	public static int GetInt(string key) { int value; return ints.TryGetValue(key, out value) ? value : 0; }
	public static void SetInt(string key, int value) { ints[key] = value; Console.WriteLine("PlayerPrefs " + key + " = " + value + " saved"); }
}

public enum KeyCode { Escape, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5 }

public static class Input {
	internal static KeyCode? down, up;
	public static bool GetKey(KeyCode key) { return down == key; }
	public static bool GetKeyUp(KeyCode key) { return up == key; }
}

/// <summary>
/// The player loop and the scene's objects. A frame runs Start once for each enabled script of an
/// active object, then Update, then the coroutines, then the frame's destroys and any level load.
/// </summary>
internal static class Engine {
	internal static List<GameObject> objects = new List<GameObject>();
	internal static List<Object> doomed = new List<Object>();
	static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
	static List<KeyValuePair<MonoBehaviour, IEnumerator>> routines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();

	internal static IEnumerable<GameObject> Active() { return objects.Where(g => g.activeInHierarchy); }

	internal static void Reset() {
		objects.Clear(); doomed.Clear(); routines.Clear(); PlayerPrefs.ints.Clear();
		Time.time = 0; Time.timeScale = 1; AudioListener.level = 1;
		Application.pending = null; Application.quit = false; Input.down = Input.up = null;
	}

	static bool Live(MonoBehaviour s) { return s && s.enabled && s.gameObject.activeInHierarchy; }

	/// <summary>
	/// Only Start, Update and coroutines run here; Awake, OnEnable, FixedUpdate and LateUpdate are
	/// never called as they are in Unity, and trigger and collision messages come only from the
	/// host's commands.
	/// </summary>
	internal static void Frame() {
		Time.deltaTime = 0.02f * Time.timeScale;
		Time.time += Time.deltaTime;
		List<MonoBehaviour> scripts = Active().SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
		foreach (MonoBehaviour s in scripts.Where(s => !s.started && Live(s)).ToList()) {
			s.started = true;
			IEnumerator routine = Call(s, "Start") as IEnumerator;
			if (routine != null) StartCoroutine(s, routine);
		}
		foreach (MonoBehaviour s in scripts) if (Live(s)) Call(s, "Update");
		foreach (var r in routines.ToList()) {
			if (!r.Key || !r.Key.gameObject.activeInHierarchy) routines.Remove(r);
			else if (!Waiting(r.Value.Current)) Step(r);
		}
		foreach (Object o in doomed) {
			GameObject g = o as GameObject;
			if (g != null) foreach (GameObject d in objects.Where(x => x == g || Under(x.transform, g.transform))) {
				d.destroyed = true;
				d.components.ForEach(c => c.destroyed = true);
			}
			else { o.destroyed = true; ((Component)o).gameObject.components.Remove((Component)o); }
		}
		doomed.Clear();
		objects.RemoveAll(g => g.destroyed);
		if (Application.pending != null) Load();
	}

	// A coroutine waits out its WaitForSeconds in game time, and its AsyncOperation until the load.
	static bool Waiting(object wait) {
		WaitForSeconds seconds = wait as WaitForSeconds;
		AsyncOperation load = wait as AsyncOperation;
		return seconds != null ? seconds.until > Time.time : load != null && !load.isDone;
	}

	static void Load() {
		string name = Application.pending;
		Application.pending = null;
		foreach (GameObject g in objects) g.destroyed = true;
		objects.Clear(); routines.Clear();
		Console.WriteLine("Loading level " + name);
		Application.loadedLevelName = name;
		Application.build(name);
		if (Application.pendingOperation != null) Application.pendingOperation.isDone = true;
		Application.pendingOperation = null;
	}

	internal static bool Under(Transform t, Transform root) {
		for (t = t.parent; t != null; t = t.parent) if (t == root) return true;
		return false;
	}

	internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine) {
		var r = new KeyValuePair<MonoBehaviour, IEnumerator>(owner, routine);
		routines.Add(r);
		Step(r);
	}

	static void Step(KeyValuePair<MonoBehaviour, IEnumerator> r) {
		try { if (!r.Value.MoveNext()) routines.Remove(r); }
		catch (Exception e) { routines.Remove(r); Console.WriteLine(e.Message); }
	}

	// Calls a script's method by name, public or private, as the engine does; an exception is
	// printed, as the engine's console would show it, and the frame goes on.
	internal static object Call(MonoBehaviour s, string method, params object[] args) {
		string key = s.GetType().FullName + "." + method + "/" + args.Length;
		MethodInfo m;
		if (!methods.TryGetValue(key, out m)) methods[key] = m = s.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
			.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
		try { return m == null ? null : m.Invoke(s, args); }
		catch (TargetInvocationException e) { Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message); return null; }
	}
}
}
