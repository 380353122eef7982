/*
 * Drives the menu, level selection, vehicle selection, garage, upgrade offer and panel switching
 * components through Host frames, and checks the ads, preferences, scene index and object activity
 * they are expected to produce. Each test starts from the reset done by Scene and builds only the
 * objects the component reads, using Make, Box and Add. It then calls Host.Step to run a frame
 * before asserting. Clicks go through Click with screen points projected by Camera.main, so an
 * object tagged MainCamera with a Camera must exist before any Click. PlayerPrefs keys such as
 * rateus, levels and Score are set before building, so the component sees them from its first
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;
using StandIn;
using Xunit;

public class MenuTests : Scene
{
	[Fact]
	public void Splash()
	{
		// The splash script is expected to request the bottom-centre banner and preload the start
		// interstitial within its first frame, and to change scene only after a delay.
		Add<SplashScreenScript>("Splash");
		Host.Step();
		Assert.Equal(MoPubAds._bannerAdUnitId, MoPubAds.bannerUnit);
		Assert.Equal(MoPubAdPosition.BOTTOM_CENTER, MoPubAds.bannerPosition);
		Assert.Contains((MoPubAds._interstitialOnStartId, MoPubAds._locOnStart), MoPubAds.loaded);
		// At 1.4 seconds the scene index is still 0, and 0.2 seconds later (1.6 in total) it is 1,
		// so the switch must fall between those two times.
		Host.Seconds(1.4f);
		Assert.Equal(0, Application.loadedLevel);
		Host.Seconds(0.2f);
		Assert.Equal(1, Application.loadedLevel);
	}

	/// <summary>
	/// The menu lives on a MainCamera-tagged object so Camera.main can project its buttons. The
	/// buttons are boxes 10 units ahead, 3 units apart on x (-3, 0, 3), so their screen points
	/// never share a collider. The rate-us dialog starts inactive.
	/// </summary>
	MainMenuScene BuildMainMenu()
	{
		var menuObject = Make("MenuCamera", "MainCamera");
		menuObject.AddComponent<Camera>();
		menuObject.AddComponent<AudioSource>();
		var menu = menuObject.AddComponent<MainMenuScene>();
		menu.PlayButton = Box("Play", new Vector3(0, 0, 10));
		menu.FeedBack = Box("FeedBack", new Vector3(3, 0, 10));
		menu.MoreApps = Box("MoreApps", new Vector3(-3, 0, 10));
		menu.rateUsDialoge = Make("RateUs", active: false);
		return menu;
	}

	[Fact]
	public void MainMenu()
	{
		var menu = BuildMainMenu();
		// Six interstitial loads and a hidden banner are expected from adding the component alone,
		// before any Host.Step.
		Assert.Equal(6, MoPubAds.loaded.Count);
		Assert.True(MoPubAds.bannerHidden);
		Host.Step();
		Assert.Contains((MoPubAds._interstitialOnStartId, MoPubAds._locOnStart), MoPubAds.shown);
		Assert.True(GameAnalyticsSDK.GameAnalytics.initialized);

		// MoreApps and FeedBack each open one URL, and the check on index 1 depends on this click
		// order: the second URL recorded must be a mailto link.
		Click(Camera.main.WorldToScreenPoint(menu.MoreApps.transform.position));
		Click(Camera.main.WorldToScreenPoint(menu.FeedBack.transform.position));
		Assert.Equal(2, Host.openedUrls.Count);
		Assert.StartsWith("mailto:", Host.openedUrls[1]);
		// Escape is pressed before the frame that should show the exit interstitial. The Play
		// click that follows still loads scene 1.
		Host.Key(KeyCode.Escape, true);
		Host.Step();
		Assert.Contains((MoPubAds._interstitialOnExit, MoPubAds._locOnExit), MoPubAds.shown);
		Click(Camera.main.WorldToScreenPoint(menu.PlayButton.transform.position));
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void MainMenuBackFromLevelShowsNoStartAd()
	{
		// With FromReturn set, the first frame must not show the start interstitial. The Scene
		// constructor clears this flag again for the next test.
		GameController.FromReturn = true;
		BuildMainMenu();
		Host.Step();
		Assert.DoesNotContain((MoPubAds._interstitialOnStartId, MoPubAds._locOnStart), MoPubAds.shown);
	}

	[Fact]
	public void MainMenuRateUsBlocksCollidersUntilAnswered()
	{
		// A stored rateus of 2 is expected to open the rate-us dialog on the first frame. While
		// the dialog is open, a click on Play must leave the scene index at 0.
		PlayerPrefs.SetInt("rateus", 2);
		var menu = BuildMainMenu();
		Host.Step();
		Assert.True(menu.rateUsDialoge.activeSelf);
		Vector3 play = Camera.main.WorldToScreenPoint(menu.PlayButton.transform.position);
		Click(play);
		Assert.Equal(0, Application.loadedLevel);

		// Answering yes hides the dialog, stores rateus as 3 and opens exactly one URL. After
		// that, the same screen point loads scene 1.
		menu.YesRateClick();
		Assert.False(menu.rateUsDialoge.activeSelf);
		Assert.Equal(3, PlayerPrefs.GetInt("rateus"));
		Assert.Single(Host.openedUrls);
		Click(play);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void MainMenuRateUsNoReopensClicks()
	{
		PlayerPrefs.SetInt("rateus", 2);
		var menu = BuildMainMenu();
		Host.Step();
		// Answering no resets rateus to 0 rather than 3, and clicks on Play work again.
		menu.NoRateClick();
		Assert.Equal(0, PlayerPrefs.GetInt("rateus"));
		Click(Camera.main.WorldToScreenPoint(menu.PlayButton.transform.position));
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void MenuButtonSpritesSwap()
	{
		// Assert.Same compares by identity, so the two sprites must be distinct instances. Stay
		// shows playSprite2 and Exit restores playSprite.
		var events = Add<MenuButtonEvents>("Events");
		events.playBtn = Add<Image>("Play").gameObject;
		events.playSprite = new Sprite();
		events.playSprite2 = new Sprite();
		events.PlayClickStay();
		Assert.Same(events.playSprite2, events.playBtn.GetComponent<Image>().sprite);
		events.PlayClickExit();
		Assert.Same(events.playSprite, events.playBtn.GetComponent<Image>().sprite);
	}

	/// <summary>
	/// The UI menu uses Button components instead of colliders, so its tests call the handlers
	/// directly rather than clicking.
	/// </summary>
	NewMainMenu BuildNewMainMenu()
	{
		var menu = Add<NewMainMenu>("Menu");
		menu.rateUsDialoge = Make("RateUs", active: false);
		menu.Play = Add<Button>("Play").gameObject;
		menu.Feedback = Add<Button>("Feedback").gameObject;
		menu.moreApps = Add<Button>("MoreApps").gameObject;
		return menu;
	}

	[Fact]
	public void UiMainMenu()
	{
		PlayerPrefs.SetInt("rateus", 2);
		var menu = BuildNewMainMenu();
		Host.Step();
		Assert.True(menu.rateUsDialoge.activeSelf);
		// While the dialog is open, the buttons are expected to be non-interactable. LikeUS stores
		// rateus as 3 and makes them interactable again.
		Assert.False(menu.moreApps.GetComponent<Button>().interactable);
		menu.LikeUS();
		Assert.Equal(3, PlayerPrefs.GetInt("rateus"));
		Assert.True(menu.Play.GetComponent<Button>().interactable);
		menu.MoreApps();
		Assert.Single(Host.openedUrls);
		// The scene index is checked only after a Host.Step that follows PlayButton.
		menu.PlayButton();
		Host.Step();
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void UiMainMenuDismissKeepsPromptCount()
	{
		PlayerPrefs.SetInt("rateus", 2);
		var menu = BuildNewMainMenu();
		Host.Step();
		// Dissmiss closes the dialog and re-enables the buttons, and rateus ends at 0, the same
		// value NoRateClick leaves on the older menu.
		menu.Dissmiss();
		Assert.False(menu.rateUsDialoge.activeSelf);
		Assert.True(menu.Feedback.GetComponent<Button>().interactable);
		Assert.Equal(0, PlayerPrefs.GetInt("rateus"));
	}

	/// <summary>
	/// Ten level pictures sit 2 units apart on x: Level0 at 2*0-9 = -9 up to Level9 at 2*9-9 = 9.
	/// They are 30 units out so all ten project onto the screen. Each picture has an inactive Lock
	/// child that the script is expected to toggle. The camera is added first so Click can use
	/// Camera.main.
	/// </summary>
	LevelSelectionSceneScript BuildLevelSelection()
	{
		Add<Camera>("Camera", "MainCamera");
		var root = Make("LevelSelection");
		root.AddComponent<AudioSource>();
		var selection = root.AddComponent<LevelSelectionSceneScript>();
		selection.LevelPictures = new GameObject[10];
		selection.Locks = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			selection.LevelPictures[i] = Box("Level" + i, new Vector3(2 * i - 9, 0, 30));
			selection.Locks[i] = Make("Lock", active: false);
			selection.Locks[i].transform.parent = selection.LevelPictures[i].transform;
		}
		selection.loading = Make("Loading", active: false);
		return selection;
	}

	[Fact]
	public void LevelSelection()
	{
		// Setting scene index 1 first lets the test tell a real load apart from no change.
		Host.Load(1);
		var selection = BuildLevelSelection();
		Host.Step();
		// With no saved progress, levels is expected to be written as 1, which hides only Lock 0
		// and shows Locks 1 to 9.
		Assert.Equal(1, PlayerPrefs.GetInt("levels"));
		Assert.False(selection.Locks[0].activeSelf);
		Assert.True(selection.Locks[1].activeSelf && selection.Locks[9].activeSelf);
		Assert.Contains((MoPubAds._interstitialOnSelectionId, MoPubAds._locOnSelection), MoPubAds.shown);

		// Level1 is locked, so neither a click on its picture nor levelTwoClick may change the
		// scene. levelOneClick shows the loading object at once, then loads scene 3 on the next
		// frame with CurrentLevel set to 0.
		Click(Camera.main.WorldToScreenPoint(selection.LevelPictures[1].transform.position));
		Assert.Equal(1, Application.loadedLevel);
		selection.levelTwoClick();
		Host.Step();
		Assert.Equal(1, Application.loadedLevel);

		selection.levelOneClick();
		Assert.True(selection.loading.activeSelf);
		Host.Step();
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal(0, PlayerPrefs.GetInt("CurrentLevel"));
	}

	[Fact]
	public void LevelSelectionPictureClickLoadsItsScene()
	{
		// With levels at 3, Locks 0 to 2 stay hidden and Lock 3 shows. Clicking the picture at
		// index 2 stores level as 3 and loads scene 4.
		PlayerPrefs.SetInt("levels", 3);
		Host.Load(1);
		var selection = BuildLevelSelection();
		Host.Step();
		Assert.True(selection.Locks[3].activeSelf);
		Assert.False(selection.Locks[2].activeSelf);
		Click(Camera.main.WorldToScreenPoint(selection.LevelPictures[2].transform.position));
		Assert.Equal(3, PlayerPrefs.GetInt("level"));
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void LevelSelectionBackWaitsHalfASecond()
	{
		// From scene 2, BackBtnClick should reach scene 1 between 0.4 and 0.6 seconds later.
		Host.Load(2);
		var selection = BuildLevelSelection();
		Host.Step();
		selection.BackBtnClick();
		Host.Seconds(0.4f);
		Assert.Equal(2, Application.loadedLevel);
		Host.Seconds(0.2f);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void LevelAndSelectionButtonSpritesSwap()
	{
		// level_Ten works on index 9 of each array, so all three arrays need ten filled entries.
		var levelEvents = Add<LevelButtonEvents>("LevelEvents");
		levelEvents.levels = new GameObject[10];
		levelEvents.btnSprite = new Sprite[10];
		levelEvents.btnSprite2 = new Sprite[10];
		for (int i = 0; i < 10; i++)
		{
			levelEvents.levels[i] = Add<Image>("Level" + i).gameObject;
			levelEvents.btnSprite[i] = new Sprite();
			levelEvents.btnSprite2[i] = new Sprite();
		}
		levelEvents.level_TenClickStay();
		Assert.Same(levelEvents.btnSprite2[9], levelEvents.levels[9].GetComponent<Image>().sprite);
		levelEvents.level_TenClickExit();
		Assert.Same(levelEvents.btnSprite[9], levelEvents.levels[9].GetComponent<Image>().sprite);

		// ButtonEvents is expected to swap the right arrow's sprites the same way, checked again
		// by identity.
		var events = Add<ButtonEvents>("Events");
		events.rightarrow = Add<Image>("Right").gameObject;
		events.rightsprite = new Sprite();
		events.rightsprite2 = new Sprite();
		events.RightArrowStay();
		Assert.Same(events.rightsprite2, events.rightarrow.GetComponent<Image>().sprite);
		events.RightArrowExit();
		Assert.Same(events.rightsprite, events.rightarrow.GetComponent<Image>().sprite);
	}

	[Fact]
	public void VehicleSelection()
	{
		// Vehicles and Specifications are parallel arrays of length TotalVehicles, with only index
		// 0 active at the start. The left arrow is expected to hide at index 0 and the right arrow
		// at the last index.
		Host.Load(4);
		var root = Make("VehicleSelection");
		root.AddComponent<AudioSource>();
		var selection = root.AddComponent<VehicleSelectionScript>();
		selection.TotalVehicles = 3;
		selection.Vehicles = new[] { Make("Bus0"), Make("Bus1", active: false), Make("Bus2", active: false) };
		selection.Specifications = new[] { Make("Spec0"), Make("Spec1", active: false), Make("Spec2", active: false) };
		selection.LeftArrow = Make("Left");
		selection.RightArrow = Make("Right");
		Host.Step();
		Assert.False(selection.LeftArrow.activeSelf);
		Assert.True(selection.RightArrow.activeSelf);
		// Two right clicks move from index 0 to 2, the last vehicle. One left click returns to
		// index 1, where both arrows show. Selecting there stores Vehicle as 1 and loads scene 5.
		selection.RightArrowClick();
		selection.RightArrowClick();
		Host.Step();
		Assert.True(selection.Vehicles[2].activeSelf && selection.Specifications[2].activeSelf);
		Assert.False(selection.Vehicles[1].activeSelf || selection.Specifications[1].activeSelf);
		Assert.False(selection.RightArrow.activeSelf);
		selection.LeftArrowClick();
		Host.Step();
		Assert.True(selection.Vehicles[1].activeSelf && selection.LeftArrow.activeSelf && selection.RightArrow.activeSelf);
		selection.SelectBtnClick();
		Host.Step();
		Assert.Equal(1, PlayerPrefs.GetInt("Vehicle"));
		Assert.Equal(5, Application.loadedLevel);
	}

	[Fact]
	public void VehicleSelectionBack()
	{
		Host.Load(4);
		var root = Make("VehicleSelection");
		root.AddComponent<AudioSource>();
		// Back is expected to load scene 3 on the next frame, even with no vehicles or arrows
		// assigned.
		root.AddComponent<VehicleSelectionScript>().BackBtnClick();
		Host.Step();
		Assert.Equal(3, Application.loadedLevel);
	}

	/// <summary>
	/// A StoreScore object is created before the garage so it exists when the garage first runs.
	/// components holds the four tools in order, with only the first active.
	/// </summary>
	GarageSelection BuildGarage()
	{
		Make("Store").AddComponent<StoreScore>();
		var garage = Add<GarageSelection>("Garage");
		garage.LockImg = Make("Lock");
		garage.BuyBtn = Make("Buy");
		garage.NotEnoughDialog = Make("NotEnough", active: false);
		garage.BuyDialog = Make("BuyDialog", active: false);
		garage.components = new[] { Make("Blower"), Make("Seeder", active: false), Make("Harvester", active: false), Make("Crane", active: false) };
		garage.T_LeftArrow = Make("Left");
		garage.T_RightArrow = Make("Right");
		return garage;
	}

	/// <summary>
	/// StoreScore's static flags are not reset by the Scene constructor, so tests that read them
	/// clear them here to avoid values carried over from another test.
	/// </summary>
	static void ClearStore() =>
		StoreScore.canBlow = StoreScore.canSeed = StoreScore.canHarvest = StoreScore.canCrane =
		StoreScore.isBlower = StoreScore.isSeeder = StoreScore.isHarvest = StoreScore.isCrane = false;

	[Fact]
	public void Garage()
	{
		ClearStore();
		// At 2500 points the first two tools should be affordable and the last two not. Buying the
		// first tool costs 1000 (2500 leaves 1500) and opens the buy dialog. BuyOkbtn then stores
		// GotBlower and hides the lock, the buy button and the dialog.
		PlayerPrefs.SetInt("Score", 2500);
		var garage = BuildGarage();
		Host.Step();
		Assert.True(StoreScore.canBlow && StoreScore.canSeed);
		Assert.False(StoreScore.canHarvest || StoreScore.canCrane);
		Assert.True(garage.LockImg.activeSelf && garage.BuyBtn.activeSelf);

		garage.BuyBtnClick();
		Assert.Equal(1500, PlayerPrefs.GetInt("Score"));
		Assert.True(garage.BuyDialog.activeSelf);
		garage.BuyOkbtn();
		Host.Step();
		Assert.Equal(1, PlayerPrefs.GetInt("GotBlower"));
		Assert.True(StoreScore.isBlower);
		Assert.False(garage.LockImg.activeSelf || garage.BuyBtn.activeSelf || garage.BuyDialog.activeSelf);

		// Two right clicks reach index 2. At 1500 points its purchase shows the not-enough dialog
		// and leaves Score unchanged. After one left click, index 1 also fails at 1500, although
		// it was affordable at 2500.
		garage.T_Right_ArrowClick();
		garage.T_Right_ArrowClick();
		Host.Step();
		Assert.True(garage.LockImg.activeSelf);
		garage.BuyBtnClick();
		Assert.True(garage.NotEnoughDialog.activeSelf);
		Assert.Equal(1500, PlayerPrefs.GetInt("Score"));
		garage.NotEnoughOkBtn();
		Assert.False(garage.NotEnoughDialog.activeSelf);
		garage.T_Left_ArrowClick();
		garage.BuyBtnClick();
		Assert.True(garage.NotEnoughDialog.activeSelf);
		Assert.Equal(1500, PlayerPrefs.GetInt("Score"));
	}

	[Fact]
	public void GarageArrowsHideAtTheEnds()
	{
		ClearStore();
		var garage = BuildGarage();
		Host.Step();
		Assert.False(garage.T_LeftArrow.activeSelf);
		// Three right clicks move from index 0 to 3, the last of the four components, where only
		// the left arrow should remain.
		for (int i = 0; i < 3; i++) garage.T_Right_ArrowClick();
		Host.Step();
		Assert.True(garage.T_LeftArrow.activeSelf);
		Assert.False(garage.T_RightArrow.activeSelf);
	}

	/// <summary>
	/// The offer object is built inactive and activated last, so the component's start-up runs only
	/// after Score and all four fields are set.
	/// </summary>
	UpgradeItem BuildUpgrade(int score)
	{
		PlayerPrefs.SetInt("Score", score);
		var offer = Make("Offer", active: false);
		var upgrade = offer.AddComponent<UpgradeItem>();
		upgrade.UpgradeDialoug = Make("UpgradeDialog", active: false);
		upgrade.TyreBtn = Make("Tyre", active: false);
		upgrade.PaintBtn = Make("Paint", active: false);
		upgrade.VehicleBtn = Make("Vehicle", active: false);
		offer.SetActive(true);
		return upgrade;
	}

	[Fact]
	public void UpgradeOffer()
	{
		// Host.Level gives scene 6 the name GarageScene, so UpgradeStore's load can be checked by
		// name. A score of 4500 is expected to offer only the tyre.
		Host.Level(6, "GarageScene");
		var upgrade = BuildUpgrade(4500);
		Assert.True(upgrade.UpgradeDialoug.activeSelf && upgrade.TyreBtn.activeSelf);
		Assert.False(upgrade.PaintBtn.activeSelf || upgrade.VehicleBtn.activeSelf);
		upgrade.SkipBtnClick();
		Assert.False(upgrade.UpgradeDialoug.activeSelf);
		upgrade.UpgradeStore();
		Host.Step();
		Assert.Equal("GarageScene", Application.loadedLevelName);
	}

	/// <summary>
	/// Boundary scores: 2999 shows nothing, 3000 shows paint, 6999 shows tyre and 7000 shows
	/// vehicle. The dialog is active exactly when one of the buttons is.
	/// </summary>
	[Theory]
	[InlineData(2999, false, false, false)]
	[InlineData(3000, true, false, false)]
	[InlineData(6999, false, true, false)]
	[InlineData(7000, false, false, true)]
	public void UpgradeOfferScoreBands(int score, bool paint, bool tyre, bool vehicle)
	{
		var upgrade = BuildUpgrade(score);
		Assert.Equal(paint || tyre || vehicle, upgrade.UpgradeDialoug.activeSelf);
		Assert.Equal(paint, upgrade.PaintBtn.activeSelf);
		Assert.Equal(tyre, upgrade.TyreBtn.activeSelf);
		Assert.Equal(vehicle, upgrade.VehicleBtn.activeSelf);
	}

	[Fact]
	public void PanelSwitcher()
	{
		// All three main panels start active, and the first frame is expected to leave only
		// MainMenuScene on. Each Load call hides the panel passed in and shows its target.
		// LoadGamePlayScene hides its argument.
		var switcher = Add<SceneSwitcher>("Switcher");
		switcher.MainMenuScene = Make("MainMenu");
		switcher.LevelSelectionScene = Make("LevelSelection");
		switcher.ModeSelectionScene = Make("ModeSelection");
		switcher.WeaponSelectionScene = Make("WeaponSelection", active: false);
		switcher.LoadingBackground = Make("Loading", active: false);
		Host.Step();
		Assert.True(switcher.MainMenuScene.activeSelf);
		Assert.False(switcher.LevelSelectionScene.activeSelf || switcher.ModeSelectionScene.activeSelf);
		switcher.LoadLevelSelectionScene(switcher.MainMenuScene);
		Assert.True(switcher.LevelSelectionScene.activeSelf);
		Assert.False(switcher.MainMenuScene.activeSelf);
		switcher.LoadWeaponSelectionScene(switcher.LevelSelectionScene);
		Assert.True(switcher.WeaponSelectionScene.activeSelf);
		switcher.LoadGamePlayScene(switcher.WeaponSelectionScene);
		Assert.False(switcher.WeaponSelectionScene.activeSelf);
		switcher.ShowLoading(true);
		Assert.True(switcher.LoadingBackground.activeSelf);
	}
}
