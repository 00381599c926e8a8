// Stand-in for the Unity engine, which is not rebuilt here: only the members the game's scripts call,
// the frame loop the engine runs, and the entry points its host needs (Engine). Nothing is drawn or
// simulated; sounds, addresses, saved prefs and quitting print one line each, the log goes to stderr.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 MoveTowards (Vector3 from, Vector3 to, float step)
		{
			float dx = to.x - from.x, dy = to.y - from.y, dz = to.z - from.z, d = MathF.Sqrt (dx * dx + dy * dy + dz * dz);
			return d <= step ? to : new Vector3 (from.x + dx / d * step, from.y + dy / d * step, from.z + dz / d * step);
		}
		public override string ToString () => $"({x:0.0}, {y:0.0}, {z:0.0})";
	}
	public struct Quaternion { }
	public class Transform { public Vector3 position; public Quaternion rotation; }

	public class Object
	{
		public string name;
		/// <summary>Placeholder prefabs are blank: the clone is a new object of the same name at the pose.</summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			var clone = new GameObject (original.name + "(Clone)");
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}
		public static void Destroy (Object obj, float t = 0) => Engine.destroys.Add (((GameObject) obj, Time.time + t));
		public static void DontDestroyOnLoad (Object target) => ((GameObject) target).kept = true;
	}
	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform = new Transform ();
		public bool activeSelf = true;
		internal bool kept;
		internal List<Component> components = new List<Component> ();
		public GameObject (string name) { this.name = name; Engine.objects.Add (this); }
		public void SetActive (bool value) => activeSelf = value;
		public T AddComponent<T> () where T : Component, new ()
		{
			var c = new T { gameObject = this };
			components.Add (c);
			return c;
		}
		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
	}
	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}
	public class Behaviour : Component { public bool enabled = true; internal bool started; }
	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs the routine to its first yield now; the frame loop resumes it from then on.</summary>
		public void StartCoroutine (IEnumerator routine)
		{
			if (routine.MoveNext ()) Engine.routines.Add ((routine, gameObject));
		}
		public static void print (object message) => Console.Error.WriteLine (message);
	}
	public class Rigidbody : Component { public bool isKinematic; }
	public class Collider : Component { }
	public class Collision { public GameObject gameObject; }
	public class Material : Object { }
	public class Renderer : Component { public Material material; }

	public class AudioClip : Object { public float length; }
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, minDistance = 1;
		public void Play () => PlayOneShot (clip);
		public void PlayOneShot (AudioClip clip) => Console.WriteLine ("sound: " + clip.name);
	}
	public static class AudioListener { public static bool pause; }

	/// <summary>Moves its object straight toward the destination, with no path finding.</summary>
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public Vector3 destination;
		public bool SetDestination (Vector3 target)
		{
			destination = target;
			return true;
		}
		void Start () => destination = transform.position;
		void Update () => transform.position = Vector3.MoveTowards (transform.position, destination, speed * Engine.frame * Time.timeScale);
	}

	public class YieldInstruction
	{
		internal double due;
		internal bool realtime;
		internal bool done => (realtime ? Time.realtime : Time.time) >= due;
	}
	/// <summary>Counts scaled time: it does not elapse while Time.timeScale is 0.</summary>
	public class WaitForSeconds : YieldInstruction { public WaitForSeconds (float seconds) => due = Time.time + seconds; }
	public class WaitForSecondsRealtime : YieldInstruction
	{
		public WaitForSecondsRealtime (float time)
		{
			realtime = true;
			due = Time.realtime + time;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		internal static double time, realtime;
	}
	public enum KeyCode { Escape }
	public static class Input
	{
		internal static KeyCode? down;
		public static bool GetKeyDown (KeyCode key) => down == key;
	}
	public static class Application
	{
		public static int loadedLevel;
		public static string loadedLevelName;
		internal static int? next;
		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel (int index) => next = index;
		public static void OpenURL (string url) => Console.WriteLine ("open: " + url);
		public static void Quit ()
		{
			Console.WriteLine ("quit");
			Engine.quit = true;
		}
	}
	public static class PlayerPrefs
	{
		static Dictionary<string, int> saved = new Dictionary<string, int> ();
		public static void SetInt (string key, int value)
		{
			if (!saved.TryGetValue (key, out int old) || old != value) Console.WriteLine ($"saved: {key} = {value}");
			saved[key] = value;
		}
	}

	/// <summary>The engine's own part: the current scene, the frame loop and the host's entry points.</summary>
	public static class Engine
	{
		public const float frame = 1f / 16;
		public static List<(string name, Action build)> scenes = new List<(string, Action)> ();
		public static List<GameObject> objects = new List<GameObject> ();
		public static bool quit;
		internal static List<(IEnumerator routine, GameObject owner)> routines = new List<(IEnumerator, GameObject)> ();
		internal static List<(GameObject obj, double due)> destroys = new List<(GameObject, double)> ();

		/// <summary>Drops the scene's objects but the kept ones, builds the scene of that index and starts it.</summary>
		public static void Load (int index)
		{
			if (index >= scenes.Count) {
				Console.Error.WriteLine ("no scene " + index + " in the build");
				return;
			}
			objects.RemoveAll (o => !o.kept);
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes[index].name;
			scenes[index].build ();
			Starts ();
		}
		public static void Frame ()
		{
			Time.realtime += frame;
			Time.time += frame * Time.timeScale;
			Starts ();
			foreach (var b in All<Behaviour> ().Where (b => b.enabled && b.started)) Send (b, "Update");
			routines.RemoveAll (r => !objects.Contains (r.owner));
			foreach (var r in routines.ToList ())
				if ((r.routine.Current as YieldInstruction)?.done != false && !r.routine.MoveNext ()) routines.Remove (r);
			foreach (var d in destroys.Where (d => Time.time >= d.due).ToList ()) {
				objects.Remove (d.obj);
				destroys.Remove (d);
			}
			Input.down = null;
			if (Application.next is int index) {
				Application.next = null;
				Load (index);
			}
		}
		public static void Run (float seconds)
		{
			for (int i = 0; i < Math.Round (seconds / frame); i++) Frame ();
		}
		public static void Press (KeyCode key)
		{
			Input.down = key;
			Frame ();
		}
		public static void Collide (GameObject a, GameObject b)
		{
			foreach (var c in a.components.ToList ()) Send (c, "OnCollisionEnter", new Collision { gameObject = b });
			foreach (var c in b.components.ToList ()) Send (c, "OnCollisionEnter", new Collision { gameObject = a });
		}
		/// <summary>The active object of that name, or null.</summary>
		public static GameObject Find (string name) => objects.LastOrDefault (o => o.activeSelf && o.name == name);
		/// <summary>The components of that type on the active objects.</summary>
		public static List<T> All<T> () => objects.Where (o => o.activeSelf).SelectMany (o => o.components).OfType<T> ().ToList ();

		static void Starts ()
		{
			foreach (var b in All<Behaviour> ().Where (b => b.enabled && !b.started)) {
				b.started = true;
				Send (b, "Start");
			}
		}
		/// <summary>Message methods are private in the scripts: called by name, as the engine does.</summary>
		static void Send (Component c, string message, params object[] args) =>
			c.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (c, args);
	}
}

namespace UnityEngine.UI
{
	/// <summary>Keeps its value between minValue and maxValue.</summary>
	public class Slider : MonoBehaviour
	{
		public float minValue, maxValue = 1;
		float current;
		public float value { get => current; set => current = Math.Clamp (value, minValue, maxValue); }
	}
}
