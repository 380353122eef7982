// Stand-in of the Unity engine (not Unity's code): time, application and levels, input, screen, cameras,
// IMGUI, resources, player prefs and logging. Where Unity would render, play sound or drive a device, the
// stand-in keeps what the scripts set so that a run can read it back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StandIn;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static float fixedTime => time;
		/// <summary>
		/// Fixed at 0.02 and read-only in this stub; Unity uses the same default but lets scripts
		/// set it.
		/// </summary>
		public static float fixedDeltaTime => 0.02f;
		public static float timeScale { get; set; } = 1;
	}

	public enum RuntimePlatform { LinuxPlayer = 13, Android = 11 }

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; } = "";
		public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.LinuxPlayer;
		// As in Unity, the load takes effect at the end of the frame.
		public static void LoadLevel(int index) => Host.pendingLevel = index;
		public static void LoadLevel(string name)
		{
			int index = Host.levels.FirstOrDefault(l => l.Value.name == name).Key;
			if (Host.levels.ContainsKey(index) && Host.levels[index].name == name) LoadLevel(index);
			else Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
		}
		/// <summary>
		/// Only records the URL in this stub, where Unity opens it in the browser.
		/// </summary>
		public static void OpenURL(string url) => Host.openedUrls.Add(url);
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		internal static Vector3 mouse;
		internal static bool held, wasHeld, down, up;
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysBefore = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();
		internal static Touch[] touchList = new Touch[0];
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		internal static void BeginFrame()
		{
			down = held && !wasHeld;
			up = !held && wasHeld;
			wasHeld = held;
			keysDown.Clear();
			keysDown.UnionWith(keys.Except(keysBefore));
			keysBefore.Clear();
			keysBefore.UnionWith(keys);
		}

		public static Vector3 mousePosition => mouse;
		/// <summary>
		/// Only button 0 is tracked here, so other buttons always read false, unlike Unity, which
		/// also reports the right and middle buttons.
		/// </summary>
		public static bool GetMouseButton(int button) => button == 0 && held;
		public static bool GetMouseButtonDown(int button) => button == 0 && down;
		public static bool GetMouseButtonUp(int button) => button == 0 && up;
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
		/// <summary>
		/// An axis that was never set gives 0 in this stub, unlike Unity, which throws for an axis
		/// not set up in the input settings.
		/// </summary>
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;
		public static int touchCount => touchList.Length;
		public static Touch GetTouch(int index) => touchList[index];
		public static Touch[] touches => (Touch[])touchList.Clone();
	}

	public enum ScreenOrientation { LandscapeLeft = 3, Landscape = 3 }

	public static class Screen
	{
		/// <summary>
		/// A fixed 800 by 480 screen, where Unity reports the real window size.
		/// </summary>
		public static int width { get; internal set; } = 800;
		public static int height { get; internal set; } = 480;
		public static ScreenOrientation orientation { get; set; }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60;
		public static Camera main => Host.components.OfType<Camera>()
			.FirstOrDefault(c => !c.destroyed && c.enabled && c.gameObject.activeInHierarchy && c.CompareTag("MainCamera"));

		float TanHalf => (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
		float Aspect => (float)Screen.width / Screen.height;

		public Ray ScreenPointToRay(Vector3 p)
		{
			var local = new Vector3((2 * p.x / Screen.width - 1) * TanHalf * Aspect, (2 * p.y / Screen.height - 1) * TanHalf, 1);
			return new Ray(transform.position, transform.rotation * local);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			return new Vector3((local.x / (local.z * TanHalf * Aspect) + 1) / 2 * Screen.width,
				(local.y / (local.z * TanHalf) + 1) / 2 * Screen.height, local.z);
		}
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; internal set; }
		public Rect rect => new Rect(0, 0, texture.width, texture.height);
		public Rect textureRect => rect;
	}

	public class GUIStyleState
	{
		public Texture2D background { get; set; }
	}

	public class GUIStyle
	{
		public GUIStyleState active { get; set; } = new GUIStyleState();
		public int fontSize { get; set; }
	}

	public class GUISkin : Object
	{
		public GUIStyle button { get; set; } = new GUIStyle();
		public GUIStyle label { get; set; } = new GUIStyle();
	}

	public static class GUI
	{
		public static GUISkin skin { get; set; }
		public static int depth { get; set; }
		public static bool enabled { get; set; } = true;
		// What was drawn since the host last cleared it, for a run to read back.
		public static readonly List<(Rect rect, Texture texture)> drawn = new List<(Rect, Texture)>();
		public static void DrawTexture(Rect position, Texture image) => drawn.Add((position, image));
		/// <summary>
		/// Draws nothing in this stub, unlike Unity, which shows the text.
		/// </summary>
		public static void Label(Rect position, string text) { }
		// True when the host's click, in GUI coordinates with y down, falls inside the button.
		public static bool Button(Rect position, string text) => enabled && Host.click.HasValue && position.Contains(Host.click.Value);
	}

	public static class Resources
	{
		internal static readonly Dictionary<(string, Type), Object> loaded = new Dictionary<(string, Type), Object>();
		internal static string Folder => Path.Combine(AppContext.BaseDirectory, "Resources");

		public static Object Load(string path) => Load(path, typeof(Object));
		public static Object Load(string path, Type systemTypeInstance)
		{
			if (loaded.TryGetValue((path, systemTypeInstance), out Object cached)) return cached;
			string dir = Path.GetDirectoryName(Path.Combine(Folder, path));
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			Object asset = file == null ? null : Read(file, Path.GetFileName(path), systemTypeInstance);
			loaded[(path, systemTypeInstance)] = asset;
			return asset;
		}

		static Object Read(string file, string name, Type type)
		{
			switch (Path.GetExtension(file))
			{
				case ".png":
					// The width and height are the big-endian words at bytes 16 and 20 of the PNG header.
					byte[] b = File.ReadAllBytes(file);
					var texture = new Texture2D(b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19], b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23]) { name = name };
					if (type == typeof(Sprite)) return new Sprite { texture = texture, name = name };
					return type.IsAssignableFrom(typeof(Texture2D)) ? texture : null;
				case ".guiskin":
					// One line: the width and height of the button's background.
					if (!type.IsAssignableFrom(typeof(GUISkin))) return null;
					int[] size = File.ReadAllText(file).Split(new[] { ' ', 'x', '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray();
					var skin = new GUISkin { name = name };
					skin.button.active.background = new Texture2D(size[0], size[1]);
					return skin;
				case ".prefab":
					// Lines "tag <tag>" and "component <type name>".
					if (!type.IsAssignableFrom(typeof(GameObject))) return null;
					Host.makingAsset = true;
					try
					{
						var go = new GameObject(name);
						foreach (string[] line in File.ReadAllLines(file).Select(l => l.Split(' ')).Where(l => l.Length == 2))
							if (line[0] == "tag") go.tag = line[1];
							else go.AddComponent(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(line[1]) ?? a.GetType("UnityEngine." + line[1])).First(t => t != null));
						return go;
					}
					finally { Host.makingAsset = false; }
			}
			return null;
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		internal static string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-stand-in", "PlayerPrefs.txt");

		static Dictionary<string, string> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, string>();
				if (File.Exists(file))
					foreach (string line in File.ReadAllLines(file))
					{
						int tab = line.IndexOf('\t');
						if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
					}
				return values;
			}
		}

		internal static void Unload() => values = null;
		public static int GetInt(string key, int defaultValue = 0) =>
			Values.TryGetValue(key, out string v) && v.StartsWith("i") ? int.Parse(v.Substring(1)) : defaultValue;
		public static string GetString(string key) => Values.TryGetValue(key, out string v) && v.StartsWith("s") ? v.Substring(1) : "";
		// Every change is written at once, so a later run sees it.
		public static void SetInt(string key, int value) { Values[key] = "i" + value; Save(); }
		public static void DeleteAll() { Values.Clear(); Save(); }
		public static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			File.WriteAllLines(file, Values.Select(p => p.Key + "\t" + p.Value));
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message ?? "Null");
		public static void LogError(object message) => Console.Error.WriteLine(message);
		/// <summary>
		/// These draw nothing in this stub; Unity shows the lines in the scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration = 0) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public class Material : Object
	{
		public Vector2 mainTextureOffset { get; set; }
	}

	public class Renderer : Component
	{
		Material current;
		public bool enabled { get; set; } = true;
		public Material material { get => current ?? (current = new Material()); set => current = value; }
	}
	public class MeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
	}

	public class AudioClip : Object { }
	public enum AudioRolloffMode { Logarithmic, Linear }

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public bool playOnAwake { get; set; } = true;
		public float volume { get; set; } = 1;
		public AudioRolloffMode rolloffMode { get; set; }
		public bool isPlaying { get; private set; }
		public float playDelay { get; private set; }
		public readonly List<AudioClip> oneShots = new List<AudioClip>();
		public void PlayOneShot(AudioClip clip) => oneShots.Add(clip);
		public void PlayDelayed(float delay) { playDelay = delay; isPlaying = true; }
		public void Stop() => isPlaying = false;
	}

	public class Light : Behaviour { }
	public class GUITexture : Behaviour
	{
		public Rect pixelInset { get; set; }
	}
	public class TextMesh : Component
	{
		public string text { get; set; } = "";
		public Color color { get; set; }
	}
	public class ParticleSystem : Component
	{
		/// <summary>
		/// Tied to the object being active in this stub, where Unity reports whether the system has
		/// been played and not stopped.
		/// </summary>
		public bool isPlaying => gameObject.activeInHierarchy;
	}
	public class ParticleEmitter : Component
	{
		public float minSize { get; set; }
		public float maxSize { get; set; }
	}
	public class Animation : Behaviour
	{
		string playing;
		/// <summary>
		/// Always returns true and accepts any name here, unlike Unity, which returns false when no
		/// clip of that name exists.
		/// </summary>
		public bool Play(string animation) { playing = animation; return true; }
		public bool IsPlaying(string name) => playing == name;
	}

	// Moves straight toward its destination at its speed; there is no navigation mesh.
	public class NavMeshAgent : Behaviour
	{
		public float speed { get; set; } = 3.5f;
		public Vector3 destination { get; private set; }
		bool hasPath;
		public bool SetDestination(Vector3 target) { destination = target; hasPath = true; return true; }
		void Update()
		{
			if (hasPath) transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
		}
	}

	public static class RenderSettings
	{
		public static float fogDensity { get; set; }
	}

	public static class Gizmos
	{
		public static Color color { get; set; }
		public static readonly List<(Vector3 from, Vector3 to)> lines = new List<(Vector3, Vector3)>();
		public static void DrawLine(Vector3 from, Vector3 to) => lines.Add((from, to));
	}

	// Nothing Java runs here: the calls are kept.
	public class AndroidJavaObject
	{
		public static readonly List<string> calls = new List<string>();
		protected readonly string className;
		public AndroidJavaObject(string className) { this.className = className; }
		public void Call(string methodName, params object[] args) => calls.Add(className + "." + methodName);
		public T CallStatic<T>(string methodName, params object[] args)
		{
			calls.Add(className + "." + methodName);
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className) : default;
		}
	}
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
