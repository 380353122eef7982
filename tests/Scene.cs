/*
 * Base class for the test classes. Its constructor returns Host, PlayerPrefs and shared static
 * game flags to a known start before every test. Its helpers build GameObjects with names, tags,
 * activity and colliders, so a test creates only what a component reads. Test parallelism is
 * disabled for the whole assembly because Host, PlayerPrefs and these statics are shared by every
 * test. Click advances Host frames itself, while the builders leave the first frame to the caller.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using StandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a cleared stand-in and builds its objects as a scene would.
/// </summary>
public abstract class Scene
{
	protected Scene()
	{
		// Reset runs first, and prefsFile is pointed at the temp path before DeleteAll, so the
		// clearing applies to the preferences file that this test run reads and writes.
		Host.Reset();
		Host.prefsFile = Path.Combine(Path.GetTempPath(), "stand-in-tests", "PlayerPrefs.txt");
		PlayerPrefs.DeleteAll();
		// These static flags outlive a single test, so each is cleared here.
		GameController.isGameover = GameController.isPaused = GameController.FromReturn = false;
		Counter.Complete = Counter.IsCameraAnimated = false;
	}

	protected static GameObject Make(string name, string tag = "Untagged", bool active = true)
	{
		var go = new GameObject(name) { tag = tag };
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Makes count inactive objects with the index appended to the name; for example, Hidden("Bus",
	/// 3) gives Bus0, Bus1 and Bus2.
	/// </summary>
	protected static GameObject[] Hidden(string name, int count)
	{
		var list = new GameObject[count];
		for (int i = 0; i < count; i++) list[i] = Make(name + i, active: false);
		return list;
	}

	protected static T Add<T>(string name, string tag = "Untagged") where T : Component => Make(name, tag).AddComponent<T>();

	/// <summary>An object with a box collider, as a scene's solid or marker.</summary>
	protected static GameObject Box(string name, Vector3 position, string tag = "Untagged", float size = 1)
	{
		var go = Make(name, tag);
		go.transform.position = position;
		// The collider is a cube with edge length size, so raycasts from Click and overlaps with
		// other boxes hit exactly that volume.
		go.AddComponent<BoxCollider>().size = new Vector3(size, size, size);
		return go;
	}

	/// <summary>A mouse press and release on a screen point, one frame each.</summary>
	protected static void Click(Vector3 screenPoint)
	{
		// Press and release fall in separate frames, so a check for the button going down and one
		// for it coming up each see their own frame.
		Host.Mouse(screenPoint, true);
		Host.Step();
		Host.Mouse(screenPoint, false);
		Host.Step();
	}

	/// <summary>The game play scene (build index 3) as GameController finds it.</summary>
	protected static GameController BuildGame(string managerName = "_GameManager")
	{
		// Scene index 3 is set before GameController is added, so the controller sees the game
		// play scene from the start. The dialogs start inactive, and Missions holds five named
		// sprites. TimerDisplay and Names are not assigned to any field; TimerShows finds
		// TimerDisplay by name.
		Host.Load(3);
		var manager = Make(managerName);
		manager.AddComponent<AudioSource>();
		var game = manager.AddComponent<GameController>();
		game.Pausebutton = Make("PauseButton");
		game.PauseDialoge = Make("PauseDialog", active: false);
		game.Gamedialoge = Make("GameDialog", active: false);
		game.Gamedialoge.AddComponent<Image>();
		game.Nextbutton = Make("NextButton", active: false);
		game.MissionDialoug = Make("MissionDialog", active: false);
		game.MissionDialoug.AddComponent<Image>();
		game.FeulDialoug = Make("FuelDialog", active: false);
		game.Missions = new Sprite[5];
		for (int i = 0; i < 5; i++) game.Missions[i] = new Sprite { name = "Mission" + i };
		game.TimeUp = new Sprite { name = "TimeUp" };
		game.crashed = new Sprite { name = "Crashed" };
		game.BtnCarControls = new[] { Make("GasButton") };
		game.UiItems = new[] { Make("ScorePanel"), Make("MapPanel") };
		game.ControlsUi = new[] { Make("ToolControls") };
		game.MoneyScore = Make("MoneyScore", active: false).AddComponent<Text>();
		game.TimeScore = Make("TimeScore", active: false).AddComponent<Text>();
		game.rotate_script = new[] { Add<SteeringWheel>("SteeringWheel") };
		Add<Text>("TimerDisplay");
		Add<SpriteRenderer>("Names");
		return game;
	}

	/// <summary>
	/// GameObject.Find returns null when no TimerDisplay exists, so this property works only after
	/// BuildGame.
	/// </summary>
	protected static string TimerShows => GameObject.Find("TimerDisplay").GetComponent<Text>().text;
}
