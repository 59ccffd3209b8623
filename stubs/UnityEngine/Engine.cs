// Stand-in for the Unity engine (assembly and namespace UnityEngine), which no registry serves. It holds only the
// members that the game's scripts call and runs them as Unity does: Awake when an active object is made or
// loaded, OnEnable/OnDisable, Start before the first Update, Update and OnGUI each frame, coroutines, messages
// found by name. It draws nothing and has no physics world: a flat ground at y = 0 is all that a
// CharacterController meets, and what the player meets is delivered by the host (Host.Meet).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	// The host's side: what Unity's player does around the scripts.
	public static class Host
	{
		/// <summary>
		/// Every frame lasts exactly 0.02 seconds times timeScale, unlike Unity, where frame
		/// lengths vary.
		/// </summary>
		public const float frameTime = 0.02f;
		public static Action<string> sceneBuilder; // makes a scene's objects, by name
		public static string[] levels = new string[0]; // the scenes in build order
		public static readonly HashSet<string> keys = new HashSet<string>();
		public static string typed; // text typed this frame, for the focused text field
		public static System.IO.TextWriter output = Console.Out;
		internal static Touch? finger;

		public static void Reset(string prefsFile)
		{
			Engine.Unload();
			Time.time = 0;
			Time.timeScale = 1;
			finger = null;
			keys.Clear();
			PlayerPrefs.Open(prefsFile);
		}
		// A finger at a point given in percent of the screen from the bottom left, as touches are.
		public static void Down(float x, float y) { finger = new Touch { phase = TouchPhase.Began, position = Point(x, y) }; }
		public static void Move(float x, float y) { if (finger != null) finger = new Touch { phase = TouchPhase.Moved, position = Point(x, y) }; }
		public static void Up() { if (finger != null) finger = new Touch { phase = TouchPhase.Ended, position = finger.Value.position }; }
		static Vector2 Point(float x, float y) { return new Vector2(Screen.width * x / 100, Screen.height * y / 100); }

		// The player meets a named object: a trigger sends OnTriggerEnter to both, anything else
		// OnControllerColliderHit to the player.
		public static void Meet(GameObject player, GameObject other)
		{
			Collider c = other.GetComponent<Collider>();
			if (c && c.isTrigger)
			{
				Engine.SendMessage(player, "OnTriggerEnter", c);
				Engine.SendMessage(other, "OnTriggerEnter", player.GetComponent<Collider>());
			}
			else Engine.SendMessage(player, "OnControllerColliderHit", new ControllerColliderHit { gameObject = other });
		}

		public static void Frame()
		{
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			// At most one touch exists, always with fingerId 0, unlike Unity, which reports each
			// finger on the screen.
			Input.touches = finger == null ? new Touch[0] : new[] { finger.Value };
			List<Behaviour> live = Engine.Live();
			foreach (Behaviour b in live) if (b.live && !b.started) { b.started = true; Engine.Call(b, "Start"); }
			foreach (Behaviour b in live) if (b.live && b.started) Engine.Call(b, "Update");
			Engine.StepCoroutines();
			GUI.fieldCount = 0;
			foreach (Behaviour b in Engine.Live()) if (b.live && b.started) Engine.Call(b, "OnGUI");
			typed = null;
			if (finger != null) finger = finger.Value.phase == TouchPhase.Ended ? (Touch?)null : new Touch { phase = TouchPhase.Stationary, position = finger.Value.position };
			Engine.DestroyDue();
			if (Engine.pendingScene != null) Engine.Load();
		}
		public static void Run(float seconds) { for (float t = 0; t < seconds; t += frameTime) Frame(); }
	}

	internal static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<KeyValuePair<float, Object>> destroyQueue = new List<KeyValuePair<float, Object>>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static string pendingScene;
		static bool loading;

		static IEnumerable<GameObject> Tree(GameObject o) { return new[] { o }.Concat(o.transform.children.SelectMany(c => Tree(c.gameObject))); }
		internal static List<Behaviour> Live() { return objects.ToList().SelectMany(o => o.components.OfType<Behaviour>()).ToList(); }

		// Awake for the components newly active under o, then OnEnable or OnDisable where that changed.
		internal static void Activate(GameObject o)
		{
			if (loading || o.asset) return;
			foreach (GameObject g in Tree(o).ToList())
				foreach (Behaviour b in g.components.OfType<Behaviour>().ToList())
				{
					if (!b.awoken && g.activeInHierarchy) { b.awoken = true; Call(b, "Awake"); }
					Refresh(b);
				}
		}
		internal static void Refresh(Behaviour b)
		{
			bool live = b.enabled && b.awoken && !b.destroyed && b.gameObject.activeInHierarchy;
			if (live == b.live) return;
			b.live = live;
			Call(b, live ? "OnEnable" : "OnDisable");
		}

		internal static object Call(Component c, string name, object arg = null)
		{
			Type type = c.GetType();
			string key = type.FullName + "." + name;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = type; m == null && t != null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				methods[key] = m;
			}
			if (m == null) return null;
			object result;
			try { result = m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { Debug.Log(e.InnerException); return null; }
			IEnumerator routine = result as IEnumerator;
			if (routine != null && c is MonoBehaviour) StartCoroutine((MonoBehaviour)c, routine);
			return result;
		}
		internal static void SendMessage(GameObject o, string name, object arg)
		{
			foreach (Component c in o.components.ToList()) if (!c.destroyed) Call(c, name, arg);
		}

		internal static GameObject Clone(GameObject source, Transform parent)
		{
			GameObject o = new GameObject(source.name) { tag = source.tag, layer = source.layer };
			if (!source.activeSelf) o.SetActive(false);
			o.transform.parent = parent;
			o.transform.localPosition = source.transform.localPosition;
			o.transform.eulerAngles = source.transform.eulerAngles;
			o.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components.Skip(1))
			{
				Component copy = (Component)c.Copy();
				copy.gameObject = o;
				Behaviour b = copy as Behaviour;
				if (b != null) b.awoken = b.started = b.live = false;
				o.components.Add(copy);
			}
			foreach (Transform child in source.transform.children) Clone(child.gameObject, o.transform);
			return o;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			Advance(c);
			if (!c.done) routines.Add(c);
			return c;
		}
		static void Advance(Coroutine c)
		{
			if (!c.routine.MoveNext()) { c.done = true; return; }
			c.wait = c.routine.Current;
			WaitForSeconds w = c.wait as WaitForSeconds;
			if (w != null) c.until = Time.time + w.seconds;
			IEnumerator nested = c.wait as IEnumerator;
			if (nested != null) c.wait = StartCoroutine(c.owner, nested);
		}
		internal static void StepCoroutines()
		{
			foreach (Coroutine c in routines.ToList())
			{
				if (!c.owner || !c.owner.gameObject.activeInHierarchy) c.done = true;
				else if (c.wait is WaitForSeconds ? Time.time >= c.until : !(c.wait is Coroutine) || ((Coroutine)c.wait).done) Advance(c);
				if (c.done) routines.Remove(c);
			}
		}

		internal static void DestroyDue()
		{
			foreach (KeyValuePair<float, Object> d in destroyQueue.ToList())
			{
				if (d.Key > Time.time) continue;
				destroyQueue.Remove(d);
				GameObject o = d.Value as GameObject;
				if (o != null)
				{
					List<GameObject> tree = Tree(o).ToList();
					foreach (GameObject g in tree) g.destroyed = true;
					// Destroyed behaviours get OnDisable here but never OnDestroy, which Unity
					// also sends.
					foreach (GameObject g in tree) { foreach (Component c in g.components) Kill(c); objects.Remove(g); }
					o.transform.parent = null;
				}
				else if (d.Value is Component && !(d.Value is Transform))
				{
					Kill((Component)d.Value);
					((Component)d.Value).gameObject.components.Remove((Component)d.Value);
				}
			}
		}
		static void Kill(Component c)
		{
			c.destroyed = true;
			Behaviour b = c as Behaviour;
			if (b != null) Refresh(b);
		}

		// The scene's objects go; the next scene is made, then woken.
		internal static void Unload()
		{
			foreach (GameObject o in objects) { o.destroyed = true; foreach (Component c in o.components) c.destroyed = true; }
			objects.Clear();
			routines.Clear();
			destroyQueue.Clear();
			pendingScene = null;
		}
		internal static void Load()
		{
			string name = pendingScene;
			Application.isLoadingLevel = true;
			foreach (Behaviour b in Live()) Kill(b); // Unity disables the old scene's objects as it unloads them
			Unload();
			Application.loadedLevelName = name;
			Application.loadedLevel = Array.IndexOf(Host.levels, name);
			Host.output.WriteLine("scene: " + name);
			loading = true;
			try { Host.sceneBuilder(name); }
			finally { loading = false; }
			foreach (GameObject o in objects.Where(o => o.transform.parent == null).ToList()) Activate(o);
			foreach (GameObject o in objects.ToList()) SendMessage(o, "OnLevelWasLoaded", Application.loadedLevel);
			Application.isLoadingLevel = false;
		}
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object wait;
		internal float until;
		internal bool done;
	}

	// Time passes in fixed frames, scaled by timeScale.
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Screen
	{
		/// <summary>
		/// The screen size is fixed here, unlike Unity, where it comes from the device.
		/// </summary>
		public static int width = 1024;
		public static int height = 768;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static Touch[] touches = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKey(string name) { return Host.keys.Contains(name); }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		public static bool isLoadingLevel { get; internal set; }
		public static void LoadLevel(string name) { Engine.pendingScene = name; }
		public static void LoadLevel(int index) { LoadLevel(Host.levels[index]); }
		/// <summary>
		/// Writes the address to Host.output instead of opening it in a browser as Unity does.
		/// </summary>
		public static void OpenURL(string url) { Host.output.WriteLine("open url: " + url); }
	}

	public static class Debug
	{
		/// <summary>
		/// Writes to Host.output, not to Unity's console and log file.
		/// </summary>
		public static void Log(object message) { Host.output.WriteLine(message); }
	}
}
