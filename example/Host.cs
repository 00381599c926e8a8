// The host's part of the game: builds the scenes in code, wired as the inspector would, and plays
// them from commands on standard input, one a line: click METHOD, key Escape, hit A B, wait SECONDS.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	/// <summary>
	/// Reads commands until Application.Quit sets Engine.quit or standard input ends. The quit flag
	/// is checked before each read, so no line after a quitting command is read.
	/// </summary>
	public static void Main ()
	{
		Start ();
		for (string line; !Engine.quit && (line = Console.ReadLine ()) != null;) Do (line);
	}
	/// <summary>Registers the scenes in build order and loads the menu.</summary>
	public static void Start ()
	{
		// Clearing the list lets Start run again without adding the scenes twice. Entries are
		// placed by index, which Application.LoadLevel uses: 0 is menu, 1 is levelselection, and 2
		// to 5 are level1 to level4.
		Engine.scenes.Clear ();
		Engine.scenes.Add (("menu", Menu));
		Engine.scenes.Add (("levelselection", Selection));
		// All four levels are built by the same Level method. For example, i = 1 gives index 2,
		// named "level1".
		for (int i = 1; i <= 4; i++) Engine.scenes.Add (("level" + i, Level));
		Engine.quit = false;
		Engine.Load (0);
		Show ();
	}
	public static void Do (string line)
	{
		// Empty entries are dropped, so repeated spaces are harmless. A blank line yields no
		// words, so it falls through to the unknown-command case.
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		string arg = words.ElementAtOrDefault (1);
		switch (words.FirstOrDefault ()) {
		case "click":
			// Matches public instance methods declared on each component's own type, so inherited
			// members such as StartCoroutine never match. A missing argument becomes "", which
			// matches nothing.
			var buttons = Engine.All<MonoBehaviour> ()
				.Select (b => (b, method: b.GetType ().GetMethod (arg ?? "", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)))
				.Where (b => b.method != null).ToList ();
			if (buttons.Count == 0) {
				Console.WriteLine ("no button calls " + arg);
				return;
			}
			// Every matching component on an active object is invoked before the single frame. A
			// LoadLevel that any of them requests is applied at the end of that frame.
			buttons.ForEach (b => b.method.Invoke (b.b, null));
			Engine.Frame ();
			break;
		case "key":
			if (!Enum.TryParse (arg, out KeyCode key)) {
				Console.WriteLine ("no key " + arg);
				return;
			}
			// Press runs one frame with the key down, and Frame clears it afterwards. GetKeyDown
			// is therefore true for exactly that frame.
			Engine.Press (key);
			break;
		case "hit":
			string name = words.ElementAtOrDefault (2);
			// Find takes the last active object of that name, so inactive objects cannot be hit.
			// Each side then gets OnCollisionEnter naming the other, A first.
			var a = Engine.Find (arg);
			var other = Engine.Find (name);
			if (a == null || other == null) {
				Console.WriteLine ("no object named " + (a == null ? arg : name));
				return;
			}
			Engine.Collide (a, other);
			Engine.Frame ();
			break;
		case "wait":
			if (!float.TryParse (arg, out float seconds)) {
				Console.WriteLine ("wait takes seconds");
				return;
			}
			// Run rounds seconds over the 1/16 s frame. For example, 2.9 gives 46 frames, 0.1
			// gives 2 and 3 gives 48. Zero or negative values run no frames.
			Engine.Run (seconds);
			break;
		default:
			Console.WriteLine ("unknown command: " + line);
			// Rejected and unknown commands return before Show, so they print only their message.
			return;
		}
		Show ();
	}
	/// <summary>What a player would see: the scene, time, audio, the active objects, the health and the chase.</summary>
	static void Show ()
	{
		Console.WriteLine ($"scene {Application.loadedLevel} {Application.loadedLevelName}, timeScale {Time.timeScale}, audio {(AudioListener.pause ? "paused" : "on")}");
		Console.WriteLine ("objects: " + string.Join (", ", Engine.objects.Where (o => o.activeSelf).Select (o => o.name)));
		// Only disabled behaviours on active objects are listed. The line is printed only when
		// there is at least one.
		var off = Engine.All<Behaviour> ().Where (b => !b.enabled).Select (b => b.GetType ().Name + " on " + b.gameObject.name);
		if (off.Any ()) Console.WriteLine ("switched off: " + string.Join (", ", off));
		foreach (var s in Engine.All<Slider> ()) Console.WriteLine ("health " + s.value);
		foreach (var n in Engine.All<NavMeshAgent> ()) Console.WriteLine ($"{n.gameObject.name} at {n.transform.position}, heading {n.destination}");
	}

	static AudioClip Clip (string name) => new AudioClip { name = name, length = 1 };
	static GameObject At (string name, float x, float z, string tag = "Untagged") =>
		new GameObject (name) { tag = tag, transform = { position = new Vector3 (x, 0, z) } };
	/// <summary>A blank prefab: an asset, not an object of the scene.</summary>
	static GameObject Prefab (string name)
	{
		var prefab = new GameObject (name);
		// The GameObject constructor registers every object in the scene list. Removing the prefab
		// keeps it out of Find, All, Start and Update, and out of the scene clearing in Load.
		// Instantiate then adds its "(Clone)" copies to the scene.
		Engine.objects.Remove (prefab);
		return prefab;
	}

	static void Menu ()
	{
		var menu = new GameObject ("menu");
		menu.AddComponent<AudioSource> ();
		var controller = menu.AddComponent<menucontroler> ();
		controller.exitbox = new GameObject ("exitbox");
		controller.crash1 = Clip ("click");
		var buttons = new GameObject ("buttonsound");
		buttons.AddComponent<AudioSource> ();
		buttons.AddComponent<soundmanager> ().crash1 = Clip ("button");
	}
	static void Selection ()
	{
		var selection = new GameObject ("levelselection");
		selection.AddComponent<AudioSource> ();
		selection.AddComponent<leveklselection> ().crash1 = Clip ("click");
	}
	static void Level ()
	{
		var controller = new GameObject ("controller");
		controller.AddComponent<AudioSource> ();
		var game = controller.AddComponent<gamecontroler> ();
		game.gameover = new GameObject ("gameover");
		game.gameclear = new GameObject ("gameclear");
		game.gamepause = new GameObject ("gamepause");
		game.ui = new GameObject ("ui");
		game.ui2 = new GameObject ("ui2");
		game.rd = new GameObject ("radar").AddComponent<RadarSystem> ();
		game.crash1 = Clip ("click");
		// A Slider clamps its value to 0..1 by default, so 1 is full health.
		var health = new GameObject ("health").AddComponent<Slider> ();
		health.value = 1;

		var escape = At ("escape", 0, 100, "enemypoint");
		var thief = At ("thief", 0, 0);
		// At 5 units per second the agent moves 5 × 1/16 = 0.3125 per frame at timeScale 1.
		// Reaching the escape point 100 units away therefore takes 320 frames, or 20 seconds of
		// wait.
		var agent = thief.AddComponent<NavMeshAgent> ();
		agent.speed = 5;
		var ai = thief.AddComponent<policeai> ();
		ai.target = escape;
		var play = thief.AddComponent<gameplay> ();
		play.rg = thief.AddComponent<Rigidbody> ();
		play.sl = health;
		play.nv = agent;
		play.pai = ai;
		play.busted = new GameObject ("busted");
		play.smoke = new GameObject ("smoke");
		var damage = thief.AddComponent<playerhealth> ();
		damage.healthBarSlider = health;
		damage.healthvalepol = 0.25f;
		damage.crash1 = Clip ("thiefhit");

		var police = At ("police", 0, -10, "police");
		police.AddComponent<policecrash> ().crash1 = Clip ("crash");
		var paint = police.AddComponent<NewBehaviourScript> ();
		paint.r = police.AddComponent<Renderer> ();
		paint.m = new Material { name = "policecar" };

		var wreck = At ("parkedcar", 10, 40).AddComponent<exp> ();
		wreck.exp2 = Prefab ("explosion");
		wreck.rocketPrefab = Prefab ("wreck");
		// All four tire fields share one prefab, so the clones all carry the name "tire(Clone)".
		wreck.tire1 = wreck.tire2 = wreck.tire3 = wreck.tire4 = Prefab ("tire");

		var mission = new GameObject ("mission");
		// The description's field points at its own object "mission".
		mission.AddComponent<description> ().des = mission;
	}
}
