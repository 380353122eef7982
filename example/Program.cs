// Plays Unity's part for two levels of the game: it builds each scene as the editor would (objects,
// names, tags and wired public fields), then gives the clicks and steps frames. Every result comes
// from the game's scripts in src/.
using System;
using UnityEngine;
using UnityEngine.UI;
using StandIn;

/// <summary>
/// Holds the scripts that Main reads between steps; the Build methods fill these fields, so each
/// points at what the latest build of its scene made.
/// </summary>
static class Program
{
	static LevelSelectionSceneScript selection;
	static GameController game;
	static CarController tractor;

	/// <summary>
	/// Creates a named, tagged object among the scene's objects. The parent is set before the
	/// active state, and SetActive returns early when the state is unchanged, so an active object
	/// needs no second refresh. An object made with no parent stays at the world origin.
	/// </summary>
	static GameObject Make(string name, string tag = "Untagged", Transform parent = null, bool active = true)
	{
		var go = new GameObject(name) { tag = tag };
		if (parent != null) go.transform.parent = parent;
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Makes count inactive objects named by index, so Hidden("Layout", 5) gives Layout0 to
	/// Layout4, all switched off.
	/// </summary>
	static GameObject[] Hidden(string name, int count)
	{
		var list = new GameObject[count];
		for (int i = 0; i < count; i++) list[i] = Make(name + i, active: false);
		return list;
	}

	// Level selection: ten level pictures, each with its lock as child 0.
	static void BuildLevelSelection()
	{
		// Tagged MainCamera and active, which is what Camera.main looks for.
		Make("Main Camera", "MainCamera").AddComponent<Camera>();
		var root = Make("LevelSelection");
		root.AddComponent<AudioSource>();
		// Shares its object with an AudioSource, so a GetComponent<AudioSource> from this script
		// finds one.
		selection = root.AddComponent<LevelSelectionSceneScript>();
		selection.LevelPictures = new GameObject[10];
		selection.Locks = new GameObject[10];
		// For level n, index n-1 holds the picture "Leveln" with a BoxCollider, and Locks[n-1] is
		// that picture's first and only child, created inactive; Main prints each lock's
		// activeSelf as the level's locked state.
		for (int i = 0; i < 10; i++)
		{
			selection.LevelPictures[i] = Make("Level" + (i + 1));
			selection.LevelPictures[i].AddComponent<BoxCollider>();
			selection.Locks[i] = Make("Lock", parent: selection.LevelPictures[i].transform, active: false);
		}
		// The two dialogs start hidden, and only the Back button is active.
		selection.loading = Make("Loading", active: false);
		selection.levelLockedDialogue = Make("LevelLocked", active: false);
		selection.Backbutton = Make("Back");
	}

	// Game play: the game manager and its UI, the level layouts, the tractor and a parking marker.
	static void BuildGamePlay()
	{
		// The GameController, LevelManager, MyVehicleManager and an AudioSource all share this one
		// object.
		var manager = Make("_GameManager");
		manager.AddComponent<AudioSource>();
		game = manager.AddComponent<GameController>();
		game.Pausebutton = Make("PauseButton");
		game.PauseDialoge = Make("PauseDialog", active: false);
		game.Gamedialoge = Make("GameDialog", active: false);
		game.Gamedialoge.AddComponent<Image>();
		game.Nextbutton = Make("NextButton", active: false);
		game.MissionDialoug = Make("MissionDialog", active: false);
		game.MissionDialoug.AddComponent<Image>();
		game.FeulDialoug = Make("FuelDialog", active: false);
		// Five mission sprites named Mission1 to Mission5, with no texture; Main prints the name
		// of the one on the mission dialog.
		game.Missions = new Sprite[5];
		for (int i = 0; i < 5; i++) game.Missions[i] = new Sprite { name = "Mission" + (i + 1) };
		game.BtnCarControls = new[] { Make("GasButton"), Make("BrakeButton") };
		game.UiItems = new[] { Make("ScorePanel"), Make("MapPanel") };
		game.ControlsUi = new[] { Make("ToolControls") };
		// The score and time texts start hidden; Main reads their text once the complete dialog is
		// up.
		game.MoneyScore = Make("MoneyScore", active: false).AddComponent<Text>();
		game.TimeScore = Make("TimeScore", active: false).AddComponent<Text>();
		game.rotate_script = new[] { Make("SteeringWheel").AddComponent<SteeringWheel>() };
		// Not wired to any field: Main looks it up by name, and GameObject.Find only returns it
		// while it is active.
		Make("TimerDisplay").AddComponent<Text>();
		Make("Names").AddComponent<SpriteRenderer>();

		var levels = manager.AddComponent<LevelManager>();
		levels.Levels = Hidden("Layout", 5);
		levels.StoreDialogue = Make("StoreDialog", active: false);

		// The tractor starts inactive under the tag Maincar, 1 unit above the origin, with a mass
		// of 2000 and a 2 by 1.5 by 4 box.
		var tractorObject = Make("Tractor", "Maincar", active: false);
		tractorObject.transform.position = new Vector3(0, 1, 0);
		tractorObject.AddComponent<Rigidbody>().mass = 2000;
		tractorObject.AddComponent<BoxCollider>().size = new Vector3(2, 1.5f, 4);
		tractor = tractorObject.AddComponent<CarController>();
		tractor.enginePower = 1000;
		tractor.wheels = new Transform[4];
		tractor.tyre = new Transform[4];
		// Each wheel object serves as both wheels[i] and tyre[i], and the first two are also the
		// frdisks. Main reads motorTorque from wheels[2], which is not among them.
		for (int i = 0; i < 4; i++)
		{
			var wheel = Make("Wheel" + i, parent: tractorObject.transform);
			wheel.AddComponent<WheelCollider>();
			tractor.wheels[i] = tractor.tyre[i] = wheel.transform;
		}
		tractor.frdisks = new[] { tractor.wheels[0], tractor.wheels[1] };
		tractorObject.AddComponent<TruckDetection>();

		var vehicles = manager.AddComponent<MyVehicleManager>();
		// Only slot 0 holds a vehicle; the other four are null.
		vehicles.Vehicles = new[] { tractorObject, null, null, null, null };
		// A second object tagged MainCamera; its Camera is added after the follow script, on the
		// same object.
		vehicles.sf = Make("Main Camera", "MainCamera").AddComponent<SmoothFollow>();
		vehicles.sf.gameObject.AddComponent<Camera>();
		vehicles.sf_old = Make("Second Camera").AddComponent<SmoothFollowOld>();
		vehicles.plough_component = Make("Plough", active: false);

		// A 4 by 0.2 by 4 box centred at z 20 spans z 18 to 22. The tractor's box reaches 2 units
		// ahead of its centre, so from where it is placed here, at the 5 units a second set in
		// Main, the boxes first meet when the centre passes z 16, after about 3.2 s.
		var marker = Make("ParkingMarker", "parkingover");
		marker.transform.position = new Vector3(0, 0, 20);
		marker.AddComponent<BoxCollider>().size = new Vector3(4, 0.2f, 4);
	}

	static void Main()
	{
		Host.Reset();
		// Registers build indices with names; Application.LoadLevel by name finds a level only
		// through the name given here.
		Host.Level(1, "LevelSelection", BuildLevelSelection);
		Host.Level(3, "GamePlay", BuildGamePlay);

		// Two steps after the load give the scene's scripts their first frames before the locks
		// are read.
		Host.Load(1);
		Host.Step(2);
		Console.WriteLine($"Level selection: level one locked: {selection.Locks[0].activeSelf}, level two locked: {selection.Locks[1].activeSelf}");

		Console.WriteLine("Click: level one");
		selection.levelOneClick();
		// Application.LoadLevel only marks the level pending, so this step is needed before the
		// loaded level and CurrentLevel can be read.
		Host.Step();
		Console.WriteLine($"Loaded build index {Application.loadedLevel} ({Application.loadedLevelName}), CurrentLevel {PlayerPrefs.GetInt("CurrentLevel")}");

		// One more frame in the new scene before its dialog, time scale and controls are read.
		Host.Step();
		Console.WriteLine($"Mission dialog shown: {game.MissionDialoug.activeSelf} ({game.MissionDialoug.GetComponent<Image>().sprite.name}), time scale {Time.timeScale}, car controls shown: {game.BtnCarControls[0].activeSelf}");

		Console.WriteLine("Click: OK");
		game.OkBtnClick();
		Console.WriteLine("Press: gas");
		// OK and gas both come before a single step, so what is printed after that step follows
		// from both.
		tractor.ApplyGas();
		Host.Step();
		Console.WriteLine($"Time scale {Time.timeScale}, motor torque {tractor.wheels[2].GetComponent<WheelCollider>().motorTorque}, timer shows {GameObject.Find("TimerDisplay").GetComponent<Text>().text}");

		// The physics engine would turn the torque into speed; the stand-in has no wheels, so the
		// body is given the speed it would reach.
		tractor.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 5);
		// Steps one second at a time until the complete dialog appears, at most 20 times. At 5
		// units a second that allows up to 100 units of travel.
		for (int second = 1; !game.Gamedialoge.activeSelf && second <= 20; second++)
		{
			Host.Seconds(1);
			Console.WriteLine($"{second} s: tractor at {tractor.transform.position}, timer shows {GameObject.Find("TimerDisplay").GetComponent<Text>().text}, game over: {GameController.isGameover}");
		}
		// Read after the loop, whether it ended on the dialog or on the 20-second limit.
		Console.WriteLine($"Complete dialog shown: {game.Gamedialoge.activeSelf}, Next shown: {game.Nextbutton.activeSelf}, score shown: {game.MoneyScore.text}, time shown: {game.TimeScore.text}");
		Console.WriteLine($"Saved: Score {PlayerPrefs.GetInt("Score")}, unlocked levels {PlayerPrefs.GetInt("levels")}");
	}
}
