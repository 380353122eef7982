// The host side of the Unity stand-in: not Unity API, and used by the example and the tests only. It
// plays Unity's part: the frame loop in Unity's order, level loading, input, and a reset between runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace StandIn
{
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<(MonoBehaviour owner, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
		static readonly List<(Object target, float time)> doomed = new List<(Object, float)>();
		internal static readonly Dictionary<int, (string name, Action build)> levels = new Dictionary<int, (string, Action)>();
		internal static int? pendingLevel;
		internal static bool makingAsset;
		static int building, frame;

		/// <summary>The URLs that Application.OpenURL was given.</summary>
		public static readonly List<string> openedUrls = new List<string>();
		/// <summary>Exceptions that scripts threw; as in Unity, they are logged and the frame goes on.</summary>
		public static readonly List<Exception> errors = new List<Exception>();
		/// <summary>A click for IMGUI buttons, in GUI coordinates (y down); it lasts until the end of the next frame.</summary>
		public static Vector2? click;

		/// <summary>The file that keeps PlayerPrefs between runs.</summary>
		public static string prefsFile
		{
			get => PlayerPrefs.file;
			set { PlayerPrefs.file = value; PlayerPrefs.Unload(); }
		}

		/// <summary>Clears the state of a run: objects, time, input, levels, resources and ads. PlayerPrefs stay.</summary>
		public static void Reset()
		{
			objects.Clear(); components.Clear(); coroutines.Clear(); invokes.Clear(); doomed.Clear(); levels.Clear();
			openedUrls.Clear(); errors.Clear(); GUI.drawn.Clear(); Gizmos.lines.Clear(); AndroidJavaObject.calls.Clear();
			Resources.loaded.Clear(); Physics.Reset(); MoPubAds.Reset();
			pendingLevel = null; click = null; building = frame = 0;
			Time.time = Time.deltaTime = Time.timeSinceLevelLoad = 0; Time.timeScale = 1;
			Application.loadedLevel = 0; Application.loadedLevelName = ""; Application.platform = RuntimePlatform.LinuxPlayer;
			Screen.width = 800; Screen.height = 480;
			Input.mouse = Vector3.zero; Input.held = Input.wasHeld = Input.down = Input.up = false;
			Input.keys.Clear(); Input.keysBefore.Clear(); Input.keysDown.Clear(); Input.axes.Clear(); Input.touchList = new Touch[0];
			UnityEngine.EventSystems.EventSystem.current = null; RenderSettings.fogDensity = 0;
			GUI.skin = null; GUI.enabled = true;
		}

		/// <summary>Registers a level of the build by index, with the builder that makes its scene.</summary>
		public static void Level(int index, string name, Action build = null) => levels[index] = (name, build);

		/// <summary>Loads a level now, as the end of a frame does after Application.LoadLevel.</summary>
		public static void Load(int index)
		{
			foreach (var go in objects.Where(o => o.transform.parent == null).ToArray()) Remove(go);
			coroutines.Clear(); invokes.Clear(); doomed.Clear(); Physics.Reset();
			Application.loadedLevel = index;
			Time.timeSinceLevelLoad = 0;
			levels.TryGetValue(index, out var level);
			Application.loadedLevelName = level.name ?? "";
			if (level.build != null) Build(level.build);
		}

		/// <summary>Makes objects as a scene load does: Awake and OnEnable come once the builder has wired them.</summary>
		static void Build(Action build)
		{
			building++;
			try { build(); }
			finally { building--; }
			foreach (var go in objects.ToArray()) Refresh(go);
		}

		public static void ScreenSize(int width, int height) { Screen.width = width; Screen.height = height; }
		public static void Platform(RuntimePlatform platform) => Application.platform = platform;
		/// <summary>The mouse, in screen pixels (y up); button 0 held or not.</summary>
		public static void Mouse(Vector3 position, bool held) { Input.mouse = position; Input.held = held; }
		public static void Key(KeyCode key, bool held) { if (held) Input.keys.Add(key); else Input.keys.Remove(key); }
		public static void Touches(params Touch[] touches) => Input.touchList = touches;
		public static void Axis(string name, float value) => Input.axes[name] = value;

		/// <summary>Runs frames of dt seconds each (before Time.timeScale) in Unity's order.</summary>
		public static void Step(int frames = 1, float dt = 1 / 60f)
		{
			for (int i = 0; i < frames; i++) Frame(dt);
		}

		/// <summary>Runs 1/60 s frames until the given unscaled time has passed.</summary>
		public static void Seconds(float seconds) => Step((int)Math.Ceiling(seconds * 60 - 1e-3));

		static void Frame(float dt)
		{
			frame++;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			Input.BeginFrame();
			foreach (var b in Running()) Started(b);
			if (Time.deltaTime > 0)
			{
				foreach (var b in Running()) Message(b, "FixedUpdate");
				Physics.Step(Time.deltaTime);
			}
			foreach (var b in Running()) Message(b, "Update");
			// As in Unity, a coroutine ends with its object: destroyed or switched off.
			coroutines.RemoveAll(c => c.done || !c.owner || !c.owner.gameObject.activeInHierarchy);
			foreach (var c in coroutines.ToArray())
				if (!c.done && c.lastFrame != frame && Time.time >= c.wakeTime && (c.waitFor == null || c.waitFor.done))
					Resume(c);
			foreach (var call in invokes.Where(v => Time.time >= v.time).ToArray())
			{
				invokes.Remove(call);
				if (call.owner) Call(call.owner, call.method);
			}
			foreach (var b in Running()) Message(b, "LateUpdate");
			foreach (var b in Running().Where(b => b.GetComponent<Camera>() is Camera c && c.enabled)) Message(b, "OnPreRender");
			GUI.drawn.Clear();
			foreach (var b in Running()) Message(b, "OnGUI");
			click = null;
			foreach (var d in doomed.Where(d => Time.time >= d.time).ToArray())
			{
				doomed.Remove(d);
				if (d.target is GameObject go) Remove(go);
				else if (d.target is Component c && c) RemoveComponent(c);
			}
			if (pendingLevel is int level)
			{
				pendingLevel = null;
				Load(level);
			}
		}

		// Start comes once, before the first of a behaviour's frame messages, even when it came alive mid-frame.
		static void Started(Behaviour b)
		{
			if (b.started) return;
			b.started = true;
			Call(b, "Start");
		}

		static void Message(Behaviour b, string name)
		{
			Started(b);
			if (!b.destroyed && b.enabled && b.gameObject.activeInHierarchy) Call(b, name);
		}

		static Behaviour[] Running() => components.OfType<Behaviour>()
			.Where(b => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy).ToArray();

		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		internal static MethodInfo Method(Type type, string name, int args)
		{
			if (methods.TryGetValue((type, name, args), out var m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
			return methods[(type, name, args)] = m;
		}

		/// <summary>Calls a script's message method, private ones too; false when it has none.</summary>
		internal static bool Call(Behaviour b, string name, object[] args = null)
		{
			MethodInfo m = Method(b.GetType(), name, args?.Length ?? 0) ?? (args != null ? Method(b.GetType(), name, 0) : null);
			if (m == null) return false;
			try
			{
				object result = m.Invoke(b, m.GetParameters().Length == 0 ? null : args);
				if (result is IEnumerator routine && b is MonoBehaviour mb) StartCoroutine(mb, routine, null);
			}
			catch (TargetInvocationException e)
			{
				Fail(e.InnerException);
			}
			return true;
		}

		static void Fail(Exception e)
		{
			errors.Add(e);
			Debug.LogError(e);
		}

		/// <summary>Brings an object's behaviours in line with its state: Awake, OnEnable and OnDisable.</summary>
		internal static void Refresh(GameObject root)
		{
			if (building > 0 || !root.inScene) return;
			foreach (var b in root.components.OfType<Behaviour>().ToArray())
			{
				bool live = !b.destroyed && root.activeInHierarchy;
				if (live && !b.awoken) { b.awoken = true; Call(b, "Awake"); }
				if (live && b.enabled && !b.enabledCalled) { b.enabledCalled = true; Call(b, "OnEnable"); }
				else if ((!live || !b.enabled) && b.enabledCalled) { b.enabledCalled = false; Call(b, "OnDisable"); }
			}
			foreach (Transform child in root.transform.children.ToArray()) Refresh(child.gameObject);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			var c = new Coroutine { owner = owner, routine = routine, methodName = name };
			coroutines.Add(c);
			Resume(c);
			return c;
		}

		static void Resume(Coroutine c)
		{
			c.lastFrame = frame;
			c.waitFor = null;
			try
			{
				if (!c.routine.MoveNext()) { c.done = true; return; }
			}
			catch (Exception e)
			{
				c.done = true;
				Fail(e);
				return;
			}
			c.wakeTime = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
			c.waitFor = c.routine.Current as Coroutine;
		}

		internal static Object Clone(Object original)
		{
			if (original is Component c) return Copy(c.gameObject, null).components[c.gameObject.components.IndexOf(c)];
			return Copy((GameObject)original, null);
		}

		static GameObject Copy(GameObject original, Transform parent)
		{
			var go = new GameObject(parent == null ? original.name + "(Clone)" : original.name) { tag = original.tag, active = original.active };
			building++;
			try
			{
				Transform from = original.transform;
				go.transform.localPosition = from.localPosition;
				go.transform.localRotation = from.localRotation;
				go.transform.localScale = from.localScale;
				if (parent != null) { go.transform.parent = parent; go.transform.localPosition = from.localPosition; go.transform.localRotation = from.localRotation; go.transform.localScale = from.localScale; }
				foreach (var component in original.components.Where(x => !(x is Transform) && !x.destroyed))
				{
					var copy = (Component)component.CloneFields();
					if (copy is Behaviour b) b.awoken = b.enabledCalled = b.started = false;
					go.Attach(copy);
				}
				foreach (Transform child in from.children.ToArray()) Copy(child.gameObject, go.transform);
			}
			finally { building--; }
			if (parent == null) Refresh(go);
			return go;
		}

		internal static void Destroy(Object target, float delay)
		{
			if (target) doomed.Add((target, Time.time + delay));
		}

		static void Remove(GameObject go)
		{
			if (go.destroyed) return;
			foreach (Transform child in go.transform.children.ToArray()) Remove(child.gameObject);
			foreach (var c in go.components.ToArray()) RemoveComponent(c);
			go.destroyed = true;
			objects.Remove(go);
			go.transform.parent?.children.Remove(go.transform);
		}

		static void RemoveComponent(Component c)
		{
			if (c is Behaviour b)
			{
				if (b.enabledCalled) Call(b, "OnDisable");
				if (b.awoken) Call(b, "OnDestroy");
			}
			c.destroyed = true;
			components.Remove(c);
			if (!(c is Transform)) c.gameObject.components.Remove(c);
		}
	}
}
