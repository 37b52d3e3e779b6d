// Stand-in for the Unity engine's player loop, input and scene loading (Input, Application and
// Engine, the frame loop that the example host and the tests drive). Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Input {
		public static bool GetButton(string name) { return Engine.held.ContainsKey(name); }
		/// <summary>True only in the frame the button went down.</summary>
		public static bool GetButtonDown(string name) { return Engine.down.Contains(name); }
		public static float GetAxis(string axis) {
			if (axis == "Horizontal") return (GetButton("Right") ? 1 : 0) - (GetButton("Left") ? 1 : 0);
			if (axis == "Vertical") return (GetButton("Up") ? 1 : 0) - (GetButton("Down") ? 1 : 0);
			return 0;
		}
	}

	public static class Application {
		public static string loadedLevelName { get; internal set; } = "";
		/// <summary>The load happens at the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.pendingLoad = name; }
	}

	/// <summary>
	/// The frame loop. Each Step advances time, wakes and starts new scripts, runs Update,
	/// coroutines, trigger contacts and OnGUI, then removes destroyed objects and loads a pending scene.
	/// </summary>
	public static class Engine {
		public const float FrameTime = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static readonly List<MonoBehaviour> pendingAwake = new List<MonoBehaviour>();
		internal static string pendingLoad;
		internal static readonly Dictionary<string, int> held = new Dictionary<string, int>();
		internal static readonly HashSet<string> down = new HashSet<string>();
		static readonly Dictionary<string, int> nextHeld = new Dictionary<string, int>();
		internal static Vector2? click;
		static Vector2? nextClick;
		static readonly List<(MonoBehaviour owner, IEnumerator routine, int frame)> coroutines = new List<(MonoBehaviour, IEnumerator, int)>();
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		static int frame;

		/// <summary>What OnGUI drew in the last frame.</summary>
		public static readonly List<GUI.Drawn> drawn = new List<GUI.Drawn>();
		/// <summary>Names of the clips started since the host last cleared the list.</summary>
		public static readonly List<string> sounds = new List<string>();
		public static event Action<string> SceneLoaded;
		public static IEnumerable<GameObject> Objects { get { return objects.Where(o => !o.destroyed); } }

		public static void Reset() {
			objects.Clear(); pendingDestroy.Clear(); pendingAwake.Clear(); pendingLoad = null;
			held.Clear(); down.Clear(); nextHeld.Clear(); click = nextClick = null;
			coroutines.Clear(); touching.Clear(); errors.Clear(); scenes.Clear(); drawn.Clear(); sounds.Clear();
			Resources.registered.Clear(); Random.source = new System.Random(1);
			SceneLoaded = null; Application.loadedLevelName = ""; AudioListener.volume = 1;
			Time.time = 0; Time.deltaTime = FrameTime; frame = 0;
		}

		/// <summary>The scene list; a scene's place in it is the index OnLevelWasLoaded gets.</summary>
		public static void AddScene(string name, Action build) { scenes.Add((name, build)); }

		/// <summary>Buttons held together for the next frame only.</summary>
		public static void Press(params string[] buttons) { foreach (string b in buttons) nextHeld[b] = 1; }
		/// <summary>A button held from the next frame for the given time.</summary>
		public static void Hold(string button, float seconds) { nextHeld[button] = Math.Max(1, (int)Math.Round(seconds / FrameTime)); }
		/// <summary>A mouse click in the next frame, in GUI coordinates.</summary>
		public static void Click(float x, float y) { nextClick = new Vector2(x, y); }

		public static void Run(float seconds) {
			int frames = (int)Math.Round(seconds / FrameTime);
			for (int i = 0; i < frames; i++) Step();
		}

		public static void Step() {
			frame++;
			Time.deltaTime = FrameTime;
			Time.time = frame * FrameTime;
			down.Clear();
			foreach (var b in nextHeld) { if (!held.ContainsKey(b.Key)) down.Add(b.Key); held[b.Key] = b.Value; }
			nextHeld.Clear();
			click = nextClick; nextClick = null;

			WakeNew();
			foreach (MonoBehaviour mb in Scripts().Where(s => !s.started).ToList()) {
				mb.started = true;
				object routine = Invoke(mb, "Start");
				if (routine is IEnumerator e && Advance(mb, e)) coroutines.Add((mb, e, frame));
			}
			foreach (MonoBehaviour mb in Scripts().Where(s => s.started).ToList()) if (Live(mb)) Invoke(mb, "Update");
			foreach (var c in coroutines.ToList())
				if (c.frame != frame && (c.owner.destroyed || !Advance(c.owner, c.routine))) coroutines.Remove(c);
			Triggers();
			drawn.Clear();
			foreach (MonoBehaviour mb in Scripts().Where(s => s.started).ToList()) if (Live(mb)) Invoke(mb, "OnGUI");
			click = null;

			foreach (Object o in pendingDestroy.ToList()) Remove(o);
			pendingDestroy.Clear();
			foreach (string b in held.Keys.ToList()) if (--held[b] <= 0) held.Remove(b);
			if (pendingLoad != null) { string name = pendingLoad; pendingLoad = null; Load(name); }
		}

		/// <summary>Loads a scene now: objects not kept are destroyed, the host's builder runs, and
		/// every script hears OnLevelWasLoaded. An unknown name logs an error and changes nothing.</summary>
		public static void Load(string name) {
			int index = scenes.FindIndex(s => s.name == name);
			if (index < 0) { Debug.LogError("Level '" + name + "' is not in the scene list"); return; }
			foreach (GameObject go in objects.Where(o => !o.keepOnLoad).ToList()) Remove(go);
			Application.loadedLevelName = name;
			scenes[index].build();
			WakeNew();
			foreach (MonoBehaviour mb in Scripts().ToList()) Invoke(mb, "OnLevelWasLoaded", index);
			SceneLoaded?.Invoke(name);
		}

		/// <summary>The live, enabled scripts, in the order they were added.</summary>
		public static IEnumerable<MonoBehaviour> Scripts() {
			return objects.Where(o => !o.destroyed).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(Live);
		}
		static bool Live(MonoBehaviour mb) { return !mb.destroyed && mb.enabled; }

		static void WakeNew() {
			while (pendingAwake.Count > 0) {
				MonoBehaviour mb = pendingAwake[0];
				pendingAwake.RemoveAt(0);
				if (!mb.destroyed) Invoke(mb, "Awake");
			}
		}

		static bool Advance(MonoBehaviour owner, IEnumerator routine) {
			try { return routine.MoveNext(); }
			catch (Exception e) { Report(owner, e); return false; }
		}

		static void Remove(Object o) {
			if (o is GameObject go) {
				objects.Remove(go);
				foreach (Component c in go.components) c.destroyed = true;
				go.destroyed = true;
			} else if (o is Component c) {
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			}
		}

		/// <summary>Trigger contacts: a pair of colliders that begin to overlap, one of them a trigger,
		/// tells the scripts on both sides.</summary>
		static void Triggers() {
			List<Collider> all = objects.Where(o => !o.destroyed).SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToList();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++) {
					Collider a = all[i], b = all[j];
					if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger) || !Physics.Overlap(a.bounds, b.bounds)) continue;
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					foreach (MonoBehaviour mb in a.gameObject.components.OfType<MonoBehaviour>().ToList()) Invoke(mb, "OnTriggerEnter", b);
					foreach (MonoBehaviour mb in b.gameObject.components.OfType<MonoBehaviour>().ToList()) Invoke(mb, "OnTriggerEnter", a);
				}
			touching.Clear();
			touching.UnionWith(now);
		}

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static MethodInfo Find(Type type, string name) {
			if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
			return methods[(type, name)] = m;
		}

		/// <summary>Calls a script's message method if it has one; a thrown exception is logged and
		/// the frame goes on, as in the engine.</summary>
		internal static bool Call(MonoBehaviour mb, string name, params object[] args) {
			if (Find(mb.GetType(), name) == null) return false;
			Invoke(mb, name, args);
			return true;
		}
		static object Invoke(MonoBehaviour mb, string name, params object[] args) {
			MethodInfo m = Find(mb.GetType(), name);
			if (m == null) return null;
			try { return m.Invoke(mb, m.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { Report(mb, e.InnerException); return null; }
		}

		/// <summary>Exceptions thrown by scripts, kept for the tests.</summary>
		public static readonly List<Exception> errors = new List<Exception>();
		static void Report(MonoBehaviour mb, Exception e) {
			errors.Add(e);
			Debug.LogError(mb.GetType().Name + " on " + mb.name + ": " + e);
		}
	}
}
