// The console host: it plays the engine's part for the game's scripts. It builds the scenes that
// the code loads, starts in scene 0 and runs the commands of shared/JOBS.md, one a line, from the
// file named on its command line or from standard input, until they end or the game quits.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Host {

	static void Main(string[] args) {
		Start();
		// A file named as the first argument is read instead of standard input; the loop stops at
		// its end or once Application.quit is set, which is checked before each line is read.
		TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
		string line;
		while (!Application.quit && (line = input.ReadLine()) != null) Exec(line);
	}

	/// <summary>
	/// Also called by each test's constructor. Engine.Reset empties the scene, the PlayerPrefs and
	/// the clock, so every start is fresh; GlobalScripts is not touched here.
	/// </summary>
	public static void Start() {
		Engine.Reset();
		// This order sets the build indexes: load 0 is LevelSelect, and Application.LoadLevel
		// refuses any name outside this list.
		Application.levels = new[] { "LevelSelect", "Loading", "AllLevels", "Preload" };
		// Engine.Load calls Build with the scene name after it has destroyed every object, so each
		// scene is rebuilt from nothing.
		Application.build = Build;
		// The load happens only at the end of the frame this command runs, after that frame's
		// Start calls, so the menu's scripts are first seen by the next frame.
		Exec("load 0");
		Engine.Frame(); // the menu's Start runs, as before a player's first click
	}

	/// <summary>
	/// Runs one command; one it can't carry out says why in one line.
	/// </summary>
	public static void Exec(string line) {
		// Anything after # is dropped and the rest splits on whitespace, so "click Menu
		// Play_Button # go" gives three words, and a blank or comment-only line does nothing.
		string[] w = line.Split('#')[0].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		try {
			switch (w[0]) {
			case "load":
				int index;
				// A number is a build index and anything else a scene name; either way the load is
				// only queued, and the frame run next carries it out at its end.
				if (int.TryParse(w[1], out index)) Application.LoadLevel(index); else Application.LoadLevel(w[1]);
				Engine.Frame();
				break;
			case "run":
				// Counts frames, not game time: "run 0.48" gives 0.48 / 0.02 = 24 frames, and
				// anything under 0.01 gives none. A frame adds 0.02 s only at timeScale 1, so a
				// paused game's clock doesn't move.
				for (int n = (int)Math.Round(float.Parse(w[1], CultureInfo.InvariantCulture) / 0.02f); n > 0 && !Application.quit; n--) Engine.Frame();
				break;
			case "click": Click(Find(w[1]), w[2], w.Length > 3 ? w[3] : null); break;
			case "key":
				// The key is held for one frame, so GetKey sees it, then released for the next, so
				// GetKeyUp sees it; an unknown key name makes Enum.Parse throw, and its message is
				// printed.
				Input.down = (KeyCode)Enum.Parse(typeof(KeyCode), w[1]);
				Engine.Frame();
				Input.up = Input.down;
				Input.down = null;
				Engine.Frame();
				Input.up = null;
				break;
			// Trigger messages carry the other object's Collider, and collision messages carry a
			// Collision that wraps it.
			case "enter": Touch(w, "OnTriggerEnter", false); break;
			case "exit": Touch(w, "OnTriggerExit", false); break;
			case "hit": Touch(w, "OnCollisionEnter", true); break;
			case "leave": Touch(w, "OnCollisionExit", true); break;
			case "set": Set(w[1].Split('.'), w[2]); break;
			case "show":
				// With a name, that object is listed even when inactive, along with everything
				// under it; with no name, every active object is listed. A Transform at the origin
				// or an enabled Collider describes itself as "", so it adds nothing to the line.
				GameObject root = w.Length < 2 ? null : Engine.objects.FirstOrDefault(g => g.name == w[1]) ?? throw new Exception("no object is named " + w[1]);
				foreach (GameObject g in Engine.objects.Where(g => root == null ? g.activeInHierarchy : g == root || Engine.Under(g.transform, root.transform)))
					Console.WriteLine(g.name + (g.activeInHierarchy ? "" : " (inactive)") + string.Concat(g.components.Select(c => c.ToString()).Where(s => s != "").Select(s => " | " + s)));
				break;
			default: throw new Exception("there is no such command");
			}
		}
		catch (Exception e) {
			// A missing word surfaces as an IndexOutOfRangeException from w[...]. An exception
			// thrown inside a script is printed by Engine.Call and never reaches here.
			Console.WriteLine("Can't " + line.Trim() + ": " + (e is IndexOutOfRangeException ? "an argument is missing" : e.Message));
		}
	}

	/// <summary>
	/// GameObject.Find sees only active objects, so a hidden panel can't be clicked or touched.
	/// </summary>
	static GameObject Find(string name) {
		GameObject g = GameObject.Find(name);
		if (g == null) throw new Exception("no active object is named " + name);
		return g;
	}

	/// <summary>
	/// Copied to a list so that scripts added to the object during a call don't disturb the loop.
	/// </summary>
	static IEnumerable<MonoBehaviour> Scripts(GameObject g) { return g.components.OfType<MonoBehaviour>().ToList(); }

	// An NGUI button's On Click: the public method on the object's scripts, with a number or the
	// named object's component of the parameter's type.
	static void Click(GameObject g, string method, string arg) {
		bool found = false;
		foreach (MonoBehaviour s in Scripts(g)) {
			// GetMethod finds only public methods; Engine.Call then invokes by name and argument
			// count.
			MethodInfo m = s.GetType().GetMethod(method);
			if (m == null) continue;
			found = true;
			// Only the first parameter decides the argument. It is either absent, a component on
			// the object named by the extra word, or that word converted by Value.
			Type type = m.GetParameters().Select(p => p.ParameterType).FirstOrDefault();
			if (type == null) Engine.Call(s, method);
			else if (typeof(Component).IsAssignableFrom(type)) Engine.Call(s, method, Find(arg).GetComponent(type) ?? throw new Exception(arg + " has no " + type.Name));
			else Engine.Call(s, method, Value(arg, type));
		}
		// Every script on the object that has the method is called; the error comes only when none
		// has it.
		if (!found) throw new Exception(g.name + " has no script with a public " + method);
	}

	// Sends a trigger or collision message both ways, as the engine does for two colliders.
	static void Touch(string[] w, string message, bool collision) {
		GameObject a = Find(w[1]), b = Find(w[2]);
		// If only the first-named object lacks a collider, its own scripts have already been sent
		// the message by the time the error is raised.
		foreach (GameObject[] pair in new[] { new[] { a, b }, new[] { b, a } }) {
			Collider other = pair[1].collider;
			if (other == null) throw new Exception(pair[1].name + " has no collider");
			foreach (MonoBehaviour s in Scripts(pair[0])) Engine.Call(s, message, collision ? new Collision { collider = other } : (object)other);
		}
	}

	static void Set(string[] target, string value) {
		if (target[0] == "PlayerPrefs") { PlayerPrefs.SetInt(target[1], int.Parse(value)); return; }
		object owner = null;
		// Type.GetType takes the bare type name. The member is then set as a static, with a null
		// owner.
		Type type = target.Length == 2 ? Type.GetType(target[0]) : null;
		if (target.Length == 3) {
			// The component is matched by its exact class name, so "Ring1.Renderer" works but a
			// base-class name finds nothing.
			owner = Find(target[0]).components.FirstOrDefault(c => c.GetType().Name == target[1]);
			type = owner?.GetType();
		}
		if (type == null) throw new Exception("nothing is found at " + string.Join(".", target));
		string name = target[target.Length - 1];
		// A field is tried before a property of the same name.
		FieldInfo f = type.GetField(name);
		PropertyInfo p = type.GetProperty(name);
		if (f != null) f.SetValue(owner, Value(value, f.FieldType));
		else if (p != null) p.SetValue(owner, Value(value, p.PropertyType));
		else throw new Exception(type.Name + " has no member " + name);
	}

	static object Value(string s, Type type) {
		// Vector3 takes three comma-separated numbers such as "4,5,6", and fewer is reported as a
		// missing argument. Other types go through Convert with the invariant culture, so "0.5"
		// and "true" parse the same anywhere.
		if (type.IsEnum) return Enum.Parse(type, s);
		if (type != typeof(Vector3)) return Convert.ChangeType(s, type, CultureInfo.InvariantCulture);
		float[] v = s.Split(',').Select(x => float.Parse(x, CultureInfo.InvariantCulture)).ToArray();
		return new Vector3(v[0], v[1], v[2]);
	}

	static void Build(string scene) {
		// AllLevels, or any other scene name, builds the level scene.
		if (scene == "LevelSelect") Menu();
		else if (scene == "Loading") Fill(new GameObject("LoadingSpinner").AddComponent<LoadingSpinner>());
		else if (scene == "Preload") new GameObject("PreloadController").AddComponent<PreloadController>();
		else Levels();
	}

	static GameObject Child(GameObject parent, string name) {
		GameObject g = new GameObject(name);
		// Setting the parent keeps the world position, so localPosition is zeroed afterwards to
		// put the child exactly on its parent.
		g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3();
		return g;
	}

	// Fills each empty inspector field with the object of that name, made when there is none
	// (arrays get five, numbered from 1).
	static void Fill(Component owner) {
		foreach (FieldInfo f in owner.GetType().GetFields()) {
			Type type = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
			// Fields a builder has already set are left alone, such as ui.playerFlighter, and so
			// are fields that aren't engine objects.
			if (f.GetValue(owner) != null || !typeof(Object).IsAssignableFrom(type)) continue;
			if (!f.FieldType.IsArray) { f.SetValue(owner, Make(f.Name, type)); continue; }
			Array items = Array.CreateInstance(type, 5);
			// An array field named x gets objects named x1 to x5.
			for (int i = 0; i < 5; i++) items.SetValue(Make(f.Name + (i + 1), type), i);
			f.SetValue(owner, items);
		}
	}

	static Object Make(string name, Type type) {
		// Assets such as an AudioClip are plain objects named after the field, and they belong to
		// no scene.
		if (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type)) {
			Object asset = (Object)Activator.CreateInstance(type);
			asset.name = name;
			return asset;
		}
		// An object with that name, in any case and active or not, is reused, so a builder and a
		// field with the same name share one object.
		GameObject g = Engine.objects.FirstOrDefault(o => string.Equals(o.name, name, StringComparison.OrdinalIgnoreCase)) ?? new GameObject(name);
		return type == typeof(GameObject) ? g : g.GetComponent(type) ?? g.AddComponent(type);
	}

	static void Menu() {
		Selectmanage menu = new GameObject("Menu").AddComponent<Selectmanage>();
		// The level buttons are named 1 to 5 and are set before Fill, so Fill leaves ubtt alone.
		menu.ubtt = Enumerable.Range(1, 5).Select(i => new GameObject(i.ToString()).AddComponent<UIButton>()).ToArray();
		Fill(menu);
		// They are parented to panel2 after Fill has made it, so hiding panel2 hides them too.
		foreach (UIButton b in menu.ubtt) b.transform.parent = menu.panel2.transform;
		menu.panel2.SetActive(false);
		menu.panelExit.SetActive(false);
		new GameObject("TasharenWater").AddComponent<TasharenWater>();
	}

	static T World<T>() where T : Component {
		// Named after its script and given a collider, so the contact commands can name it.
		GameObject g = new GameObject(typeof(T).Name);
		g.AddComponent<Collider>();
		return g.AddComponent<T>();
	}

	static void Levels() {
		GameObject player = new GameObject("Player");
		player.tag = "Player";
		player.AddComponent<Collider>();
		PlayerFlighter flighter = player.AddComponent<PlayerFlighter>();
		flighter.ringIndicateArrow = Child(player, "ringIndicateArrow");
		// Each of these scripts gets a bare object named after its type, where other code can look
		// it up by name.
		foreach (Type t in new[] { typeof(EnemyIndicator), typeof(PlayerController), typeof(FlightSystem), typeof(GameManager), typeof(DamageManager), typeof(OtherScripts) })
			new GameObject(t.Name).AddComponent(t);

		GameObject manager = new GameObject("GameUIManager");
		manager.AddComponent<AudioSource>();
		GameUI ui = manager.AddComponent<GameUI>();
		ui.playerFlighter = flighter;
		ui.levels = Enumerable.Range(1, 5).Select(i => new GameObject("Level" + i)).ToArray();
		// The chained assignment tags both Enemy1 under Level1 and Enemy5 under Level5; both stay
		// hidden while their levels are.
		Child(ui.levels[0], "Enemy1").tag = Child(ui.levels[4], "Enemy5").tag = "Enemy";
		// Per-level values indexed by level: level 3, for example, gets 500 bullets, 8 missiles
		// and 180 s.
		ui.bulletLimit = new[] { 300, 400, 500, 600, 800 };
		ui.missileLimit = new[] { 4, 6, 8, 12, 16 };
		ui.timeLimit = new[] { 180f, 180f, 180f, 240f, 300f };
		ui.ringsRemaining = 3;
		Fill(ui);
		ui.bulletButton.AddComponent<Collider>();
		foreach (GameObject g in ui.levels.Concat(new[] { ui.deadCamera, ui.Dead_Panel, ui.Succes_Panel, ui.LastCompleate_Panel, ui.parkking_up, ui.parkking_down, ui.SoundGameOJ, ui.SoundGameOJ1 }))
			g.SetActive(false);

		// The ring course: Ring1 signs first, Ring3 is the end.
		GameObject next = null;
		// Built from Ring3 down, so each ring's nextRing is the one made just before it: Ring1
		// leads to Ring2, Ring2 to Ring3, and Ring3 to none. The rings sit 50 up, at z = 200, 400
		// and 600.
		for (int i = 3; i > 0; i--) {
			GameObject ring = new GameObject("Ring" + i);
			ring.transform.position = new Vector3(0, 50, 200 * i);
			ring.AddComponent<Renderer>();
			RingData data = ring.AddComponent<RingData>();
			data.first = i == 1;
			data.end = i == 3;
			data.nextRing = next;
			RingSign sign = ring.AddComponent<RingSign>();
			sign.ring = ring;
			sign.signing = i == 1;
			sign.indicator = Child(ring, "Ring" + i + "Indicator");
			sign.indicator.AddComponent<Renderer>();
			// Only this child has a collider, so passes are sent to "RingNCollision", whose
			// RingCollision points back at its ring.
			GameObject gate = Child(ring, "Ring" + i + "Collision");
			gate.AddComponent<Collider>();
			gate.AddComponent<RingCollision>().ring = ring;
			next = ring;
		}

		// Each partner is named after its tag and has a collider, so a command such as "enter
		// LandCollitionDead Land" can use it as the other side.
		foreach (string tag in new[] { "Land", "landdingBox", "LandScene", "DeadCollider", "Scene", "wheel" }) {
			GameObject partner = new GameObject(tag);
			partner.tag = tag;
			partner.AddComponent<Collider>();
		}

		List<Component> world = new List<Component> { World<LandBox>(), World<LandCollitionDead>(), World<ringTonGua>(), World<landdingfind>(),
			World<landsc>(), World<island>(), World<hitcollision>(), World<groundtrigger>(), World<weelquickOpen>(), World<wheelcll>(),
			World<SkyDompos>(), World<campos>(), World<ruler>(), World<thumbpossd>() };
		startlandHit landHit = World<startlandHit>();
		landHit.Tag = new[] { "Player", "Land" };
		jamsuhamGo submarine = World<jamsuhamGo>();
		submarine.jamDown = true;
		submarine.jamsuDo = new GameObject("jamsuDo");
		submarine.jamsuDo.AddComponent<Collider>();
		GameObject bomber = new GameObject("Bomber");
		bomber.transform.position = new Vector3(0, 10, 0);
		GameObject bomb = Child(bomber, "bombbulldet");
		bomb.transform.rotation = Quaternion.Euler(30, 0, 0);
		bomb.AddComponent<bombbulldet>();
		audioacces cameraAudio = World<audioacces>();
		cameraAudio.gameObject.AddComponent<Camera>().enabled = false;
		cameraAudio.gameObject.AddComponent<AudioListener>().enabled = false;
		// Filled last, once every named object above exists, so the fields reuse those objects by
		// name.
		foreach (Component c in world.Concat(new Component[] { landHit, submarine })) Fill(c);
	}
}
