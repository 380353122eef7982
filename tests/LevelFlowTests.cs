/*
 * Walks the game controller and level manager through a level: the mission dialog at start, the
 * buttons, the countdown timer, completion, crashes, refuelling and help text. Each test sets
 * PlayerPrefs and static flags, builds the game and asserts only after Host.Step or Host.Seconds,
 * since the components react in their updates. Time.timeScale is 0 while a dialog is open and 1
 * while playing. A scene change started by a button shows up in Application.loadedLevel one step
 * after the click.
 */
using UnityEngine;
using UnityEngine.UI;
using StandIn;
using Xunit;

public class LevelFlowTests : Scene
{
	/// <summary>
	/// Gives the level manager five hidden layouts plus hidden level objects and a hidden store
	/// prompt, so a test can see which ones it activates.
	/// </summary>
	static LevelManager AddLevels(GameController game)
	{
		var levels = game.gameObject.AddComponent<LevelManager>();
		levels.Levels = Hidden("Part", 5);
		levels.Level4Objs = Make("Level4Objs", active: false);
		levels.Level9Objs = Make("Level9Objs", active: false);
		levels.StoreDialogue = Make("Store", active: false);
		return levels;
	}

	[Fact]
	public void LevelStart()
	{
		// Level 1 shows layout 1, vehicle 2 with the plough, the store prompt and mission sprite
		// 1. Time stays at 0 with the driving controls hidden, and the timer reads 600.
		PlayerPrefs.SetInt("CurrentLevel", 1);
		StoreScore.isBlower = false;
		var game = BuildGame();
		var levels = AddLevels(game);
		var vehicles = game.gameObject.AddComponent<MyVehicleManager>();
		vehicles.Vehicles = Hidden("Part", 5);
		vehicles.sf = Add<SmoothFollow>("Camera");
		vehicles.sf_old = Add<SmoothFollowOld>("SecondCamera");
		vehicles.plough_component = Make("Plough", active: false);
		Host.Step();

		Assert.True(game.MissionDialoug.activeSelf);
		Assert.Same(game.Missions[1], game.MissionDialoug.GetComponent<Image>().sprite);
		Assert.Equal(0, Time.timeScale);
		Assert.False(game.BtnCarControls[0].activeSelf || game.UiItems[1].activeSelf || game.Pausebutton.activeSelf);
		Assert.False(game.rotate_script[0].enabled);
		Assert.True(levels.Levels[1].activeSelf && levels.StoreDialogue.activeSelf);
		Assert.True(vehicles.Vehicles[2].activeSelf && vehicles.plough_component.activeSelf);
		Assert.Same(vehicles.Vehicles[2].transform, vehicles.sf.target);
		Assert.Same(vehicles.Vehicles[2].transform, vehicles.sf_old.target);
		Assert.Equal("600", TimerShows);

		// After OK, the "Names" object slides along x: about 7.06 after 2.6 seconds and 20.9 after
		// 5.2.
		game.OkBtnClick();
		Host.Seconds(2.6f);
		Assert.Equal(7.06f, GameObject.Find("Names").transform.position.x, 1);
		Host.Seconds(2.6f);
		Assert.Equal(20.9f, GameObject.Find("Names").transform.position.x, 1);
	}

	/// <summary>
	/// Levels 6 to 9 use layouts 1 to 4, that is the level minus 5. The store prompt shows only
	/// when the level's machine isn't owned, and Level9Objs is active only for level 8.
	/// </summary>
	[Theory]
	[InlineData(6, true, 1, false)]
	[InlineData(7, false, 2, true)]
	[InlineData(8, true, 3, false)]
	[InlineData(9, false, 4, true)]
	public void LevelStartStorePromptOnlyWithoutTheMachine(int level, bool owned, int layout, bool prompt)
	{
		PlayerPrefs.SetInt("CurrentLevel", level);
		StoreScore.isBlower = StoreScore.isSeeder = StoreScore.isHarvest = StoreScore.isCrane = owned;
		Host.Load(3);
		var levels = AddLevels(Add<GameController>("Game"));
		// Disabling and re-enabling the manager after the prefs and ownership flags are set makes
		// it activate again with them in place.
		levels.enabled = false;
		levels.enabled = true;
		Host.Step();
		Assert.True(levels.Levels[layout].activeSelf);
		Assert.Equal(prompt, levels.StoreDialogue.activeSelf);
		Assert.Equal(level == 8, levels.Level9Objs.activeSelf);
	}

	[Fact]
	public void LevelButtons()
	{
		// OK resumes time at 1, shows the controls and the pause button, and enables the rotate
		// script; PauseBtnClick reverses all of that.
		var game = BuildGame();
		Host.Step();
		game.OkBtnClick();
		Host.Step();
		Assert.Equal(1, Time.timeScale);
		Assert.False(game.MissionDialoug.activeSelf || GameController.isPaused);
		Assert.True(game.BtnCarControls[0].activeSelf && game.Pausebutton.activeSelf && game.rotate_script[0].enabled);

		game.PauseBtnClick();
		Assert.Equal(0, Time.timeScale);
		Assert.True(game.PauseDialoge.activeSelf && GameController.isPaused);
		Assert.False(game.BtnCarControls[0].activeSelf || game.rotate_script[0].enabled);
		// Both pause-menu ad calls record their interstitial and location pair in MoPubAds.shown.
		game.ShowAdRestartPause();
		Assert.Contains((MoPubAds._interstitialOnPauseRestart, MoPubAds._locOnPauseRestart), MoPubAds.shown);
		game.ShowAdMenuPause();
		Assert.Contains((MoPubAds._interstitialOnPauseReturn, MoPubAds._locOnPauseReturn), MoPubAds.shown);
		game.OnResumeClick();
		Assert.Equal(1, Time.timeScale);
		Assert.False(game.PauseDialoge.activeSelf || GameController.isPaused);
		Assert.True(game.BtnCarControls[0].activeSelf && game.Pausebutton.activeSelf);

		// OnNextClick leaves CurrentLevel at 1; scene 3 loads on the following step and the
		// current game is destroyed.
		game.OnNextClick();
		Host.Step();
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentLevel"));
		Assert.Equal(3, Application.loadedLevel);
		Assert.False(game);
	}

	[Fact]
	public void LevelButtonsMenuCountsTowardTheRateUsPrompt()
	{
		var game = BuildGame();
		Host.Step();
		// Three Menu clicks leave the rateus count at 2 and set FromReturn; scene 0 loads on the
		// next step.
		game.OnMenuClick();
		game.OnMenuClick();
		game.OnMenuClick();
		Assert.Equal(2, PlayerPrefs.GetInt("rateus"));
		Assert.True(GameController.FromReturn);
		Host.Step();
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void LevelButtonsRestartReloadsRunning()
	{
		var game = BuildGame();
		Host.Step();
		// Restart sets timeScale back to 1 at once, although the reload of scene 3 happens a step
		// later.
		game.OnRestartClick();
		Assert.Equal(1, Time.timeScale);
		Host.Step();
		Assert.Equal(3, Application.loadedLevel);
		Assert.False(game);
	}

	[Theory]
	[InlineData("_GameManager")]
	[InlineData("UiCamera")]
	public void TimerAndTimeUp(string managerName)
	{
		// Score 700 is only read back, in the money text shown at time-up.
		PlayerPrefs.SetInt("Score", 700);
		var game = BuildGame(managerName);
		Host.Step();
		game.OkBtnClick();
		// The timer counts down from 600, so ten seconds show 590; setting incrementedTime to 10
		// adds those seconds back, and it shows 600 again.
		Host.Seconds(10);
		Assert.Equal("590", TimerShows);
		Timer.incrementedTime = 10;
		Host.Step();
		Assert.Equal("600", TimerShows);

		// 599 one-second steps reach 1 without ending the game; the next second ends it, and no
		// errors are logged.
		Host.Step(599, 1);
		Assert.Equal("1", TimerShows);
		Assert.False(GameController.isGameover);
		Host.Step(1, 1);
		Assert.True(GameController.isGameover);
		Assert.Empty(Host.errors);
		Assert.False(game.Gamedialoge.activeSelf || game.BtnCarControls[0].activeSelf || game.UiItems[0].activeSelf || game.ControlsUi[0].activeSelf);
		// The time-up dialog waits about two seconds. Its time score is 610, the 600 start plus
		// the 10 added seconds, and the Next button stays hidden.
		Host.Seconds(2.1f);
		Assert.True(game.Gamedialoge.activeSelf);
		Assert.Same(game.TimeUp, game.Gamedialoge.GetComponent<Image>().sprite);
		Assert.False(game.Nextbutton.activeSelf);
		Assert.Equal("610 Sec", game.TimeScore.text);
		Assert.Equal("700", game.MoneyScore.text);
		Assert.Equal(0, Time.timeScale);
		Assert.Contains((MoPubAds._interstitialOnGameOverId, MoPubAds._locOnGameOver), MoPubAds.shown);
	}

	/// <summary>
	/// The dumper box starts 2 units above a "parkingover" marker, so physics drops it onto the
	/// marker.
	/// </summary>
	static GameObject ParkOnMarker()
	{
		var dumper = Box("Dumper", new Vector3(0, 2, 0));
		dumper.AddComponent<Rigidbody>();
		dumper.AddComponent<DumperDetection>();
		Box("Marker", Vector3.zero, "parkingover");
		return dumper;
	}

	[Fact]
	public void LevelComplete()
	{
		// Completing level 3 with 4 levels unlocked raises the unlocked count to 5 and adds 1000
		// to a score of 500, giving 1500.
		PlayerPrefs.SetInt("levels", 4);
		PlayerPrefs.SetInt("CurrentLevel", 3);
		PlayerPrefs.SetInt("Score", 500);
		var game = BuildGame();
		Host.Step();
		game.OkBtnClick();
		var dumper = ParkOnMarker();
		Host.Step();
		Assert.True(dumper.GetComponent<Rigidbody>().isKinematic && GameController.isGameover);
		Host.Seconds(1.6f);
		Assert.True(game.Gamedialoge.activeSelf && game.Nextbutton.activeSelf);
		Assert.Equal(5, PlayerPrefs.GetInt("levels"));
		Assert.Equal(1500, PlayerPrefs.GetInt("Score"));
		Assert.Equal("1500", game.MoneyScore.text);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void LevelCompleteOfAnEarlierLastLevel()
	{
		// With 11 levels already unlocked, completing level 9 leaves the count at 11, the score
		// reads 1000 and Next stays hidden.
		PlayerPrefs.SetInt("levels", 11);
		PlayerPrefs.SetInt("CurrentLevel", 9);
		var game = BuildGame();
		Host.Step();
		game.OkBtnClick();
		ParkOnMarker();
		Host.Seconds(1.7f);
		Assert.True(game.Gamedialoge.activeSelf);
		Assert.False(game.Nextbutton.activeSelf);
		Assert.Equal(11, PlayerPrefs.GetInt("levels"));
		Assert.Equal(1000, PlayerPrefs.GetInt("Score"));
	}

	/// <summary>
	/// Each hit is a fresh car half a unit in front of the bus. Deactivating it and stepping again
	/// ends the contact, so the next call counts as a new collision.
	/// </summary>
	static void HitBy(GameObject bus, string tag)
	{
		var car = Box("Car", bus.transform.position + new Vector3(0, 0, 0.5f), tag);
		Host.Step();
		car.SetActive(false);
		Host.Step();
	}

	[Fact]
	public void Crash()
	{
		var game = BuildGame("UiCamera");
		game.Fail = new AudioClip();
		Host.Step();
		game.OkBtnClick();
		var bus = Box("Bus", Vector3.zero);
		bus.AddComponent<Rigidbody>();
		var damage = bus.AddComponent<BusDamage>();
		damage.Life = Add<Text>("Life");
		// One "Traffic" hit leaves 3 lives and a score of -200. An untagged car costs nothing, and
		// three more "Traffic" hits bring the lives to 0 and end the game.
		HitBy(bus, "Traffic");
		Assert.Equal("3", damage.Life.text);
		Assert.Equal(-200, PlayerPrefs.GetInt("Score"));
		HitBy(bus, "Untagged");
		Assert.Equal("3", damage.Life.text);
		for (int i = 0; i < 3; i++) HitBy(bus, "Traffic");
		Assert.Equal("0", damage.Life.text);
		Assert.True(GameController.isGameover);
		Host.Seconds(1.6f);
		Assert.True(game.Gamedialoge.activeSelf);
		Assert.Same(game.crashed, game.Gamedialoge.GetComponent<Image>().sprite);
		// The Fail clip is played exactly once, as a one-shot on the game's AudioSource.
		Assert.Single(game.GetComponent<AudioSource>().oneShots, game.Fail);
	}

	[Fact]
	public void CrashBusLifeCountsEachCarOnce()
	{
		var game = BuildGame("UiCamera");
		Host.Step();
		game.OkBtnClick();
		var bus = Box("Bus", Vector3.zero);
		bus.AddComponent<Rigidbody>();
		var life = bus.AddComponent<BusLife>();
		life.life = Add<Text>("Life");
		// BusLife counts a "traffic" car once and then retags it Untagged, so a car left touching
		// the bus is not counted again; the lives go 2, 1, 0.
		var car = Box("Car", new Vector3(0, 0, 0.5f), "traffic");
		Host.Step();
		Assert.Equal("2", life.life.text);
		Assert.Equal("Untagged", car.tag);
		HitBy(bus, "traffic");
		Assert.Equal("1", life.life.text);
		Assert.False(GameController.isGameover);
		HitBy(bus, "traffic");
		Assert.Equal("0", life.life.text);
		Assert.True(GameController.isGameover);
	}

	[Fact]
	public void Refuel()
	{
		var game = BuildGame("UiCamera");
		Host.Step();
		game.OkBtnClick();
		Host.Step();
		// The truck falls onto a "fuel" spot: the fuel dialog opens, the spot's renderer is
		// hidden, time stops and 10 seconds go into Timer.incrementedTime. After OK the timer
		// reads 610.
		var truck = Make("Truck");
		truck.transform.position = new Vector3(0, 2, 0);
		truck.AddComponent<Fuelup>().FeulDialouge = game.FeulDialoug;
		var spot = Box("FuelSpot", Vector3.zero, "fuel");
		spot.AddComponent<MeshRenderer>();
		Host.Step();
		Assert.True(game.FeulDialoug.activeSelf && Fuelup.FuelDone);
		Assert.False(spot.GetComponent<MeshRenderer>().enabled || game.BtnCarControls[0].activeSelf || game.rotate_script[0].enabled);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(10, Timer.incrementedTime);
		game.OkBtnFeul();
		Host.Step();
		Assert.Equal(1, Time.timeScale);
		Assert.False(game.FeulDialoug.activeSelf);
		Assert.True(game.BtnCarControls[0].activeSelf && game.rotate_script[0].enabled);
		Assert.Equal("610", TimerShows);

		// FeulUp hides a "feul" pickup it touches within two steps.
		var collector = Box("Collector", new Vector3(10, 0, 0));
		collector.AddComponent<FeulUp>();
		var pickup = Box("Pickup", new Vector3(10, 0, 0.5f), "feul");
		pickup.GetComponent<BoxCollider>().isTrigger = true;
		Host.Step(2);
		Assert.False(pickup.activeSelf);
	}

	[Fact]
	public void HelpTextAndCounter()
	{
		// After 0.35 seconds three characters of the objective are shown. By 7.15 seconds the
		// whole text is shown and the "help" object is hidden.
		Host.Load(2);
		var help = Make("help");
		var typer = Add<HelpString>("Typer");
		typer.myFont = Add<TextMesh>("Objective");
		Host.Seconds(0.35f);
		Assert.Equal("Tru", typer.myFont.text);
		Host.Seconds(6.8f);
		Assert.False(help.activeSelf);
		Assert.Equal("Truck is full drive it to supply milk \nand park it.", typer.myFont.text);

		// The counter shows nothing until Counter.Complete is set. It then shows 1 and 2 about a
		// second apart, and a second later it clears Complete and hides its display.
		var counter = Add<Counter>("Counter");
		counter.delaytime = 2.5f;
		counter.SecondsDisplay = Add<TextMesh>("Seconds");
		Host.Step();
		Host.Seconds(1);
		Assert.Equal("", counter.SecondsDisplay.text);
		Counter.Complete = true;
		Host.Step();
		Assert.Equal("1", counter.SecondsDisplay.text);
		Host.Seconds(1.05f);
		Assert.Equal("2", counter.SecondsDisplay.text);
		Host.Seconds(1);
		Assert.False(Counter.Complete || counter.SecondsDisplay.gameObject.activeSelf);
	}
}
