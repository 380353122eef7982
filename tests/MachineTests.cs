/*
 * Exercises the machines' tools and the field, harvest, mud, snow and parking missions through a
 * stepped scene. Tools are driven by scrollbars or sliders held at a fixed value, and the tests
 * read the resulting angles or positions after a set number of seconds. Mission components react
 * to tagged trigger planes. Each test lays out a component next to the tagged plane it should
 * touch, with separate rigs spaced 10 or 20 units apart on x so they don't touch each other. It
 * then steps and checks which objects were shown, hidden, retagged or followed by the cameras.
 * Some tests restart through the game controller and expect the counters to start over.
 */
using UnityEngine;
using UnityEngine.UI;
using StandIn;
using Xunit;

public class MachineTests : Scene
{
	/// <summary>
	/// Gives the size of a part's local rotation in degrees, whatever axis it turned about, so
	/// checks don't depend on Euler wrap-around.
	/// </summary>
	static float Angle(Transform t) => Quaternion.Angle(Quaternion.identity, t.localRotation);
	static Transform Part(string name) => Make(name).transform;
	/// <summary>
	/// Scrollbars are created at a fixed value and left there, so a tool keeps moving the same way
	/// for as long as the test runs.
	/// </summary>
	static Scrollbar Bar(string name, float value)
	{
		var bar = Add<Scrollbar>(name);
		bar.value = value;
		return bar;
	}

	[Fact]
	public void MachineTools()
	{
		var dumper = Add<DumperController>("Dumper");
		dumper.BackBody = Part("BackBody");
		dumper.BackDoor = Part("BackDoor");
		// The body bar at 1 and the door bar at 0 turn the two parts in opposite directions: +10
		// and -10 degrees (read as 350) after one second.
		dumper.BackBodyScroller = Bar("BodyBar", 1);
		dumper.BackDoorScroller = Bar("DoorBar", 0);
		var excavator = Add<ExcavatorHandler>("Excavator");
		excavator.BaseBody = Part("Base");
		excavator.UpperPart = Part("Upper");
		excavator.FrontArm = Part("Arm");
		excavator.Holder = Part("Holder");
		// With its bar at 0 the base turns 13 degrees in a second (reads 347), and so does the arm
		// with its bar at 1. The upper part, with its bar at 0.5, stays unturned.
		excavator.BasebodyScroller = Bar("BaseBar", 0);
		excavator.UpperpartScroller = Bar("UpperBar", 0.5f);
		excavator.FrontArmScroller = Bar("ArmBar", 1);
		excavator.HolderScroller = Bar("HolderBar", 0.5f);
		var loader = Add<LoaderController>("Loader");
		loader.Arm = Part("LoaderArm");
		loader.Holder = Part("LoaderHolder");
		loader.ArmScroller = Bar("LoaderArmBar", 1);
		loader.HolderScroller = Bar("LoaderHolderBar", 0);
		var tractor = Add<TractorHandler>("Tractor");
		tractor.Rototiller = Part("Rototiller");
		tractor.PloughController = Bar("PloughBar", 0);
		// With its slider at 0.5, the crane lifter reads 45 degrees after one second.
		var crane = Add<CraneController>("Crane");
		crane.upSlider = Add<Slider>("UpSlider");
		crane.upSlider.value = 0.5f;
		crane.lifer = Part("Lifter");
		var ocean = Add<MeshRenderer>("Ocean");
		// The ocean texture scrolls only while the chain moves. Its offset y follows UserSpeed
		// times Time.time: 2 * Time.time forward and the negative of that in reverse.
		ocean.gameObject.AddComponent<OceanMovement>().UserSpeed = 2;

		Host.Seconds(1);
		Assert.Equal(10, dumper.BackBody.localEulerAngles.x, 1);
		Assert.Equal(350, dumper.BackDoor.localEulerAngles.x, 1);
		Assert.Equal(347, excavator.BaseBody.localEulerAngles.y, 1);
		Assert.Equal(0, Angle(excavator.UpperPart));
		Assert.Equal(347, excavator.FrontArm.localEulerAngles.x, 1);
		Assert.Equal(5, Angle(loader.Arm), 1);
		Assert.Equal(5, loader.Holder.localEulerAngles.x, 1);
		Assert.Equal(350, tractor.Rototiller.localEulerAngles.x, 1);
		Assert.Equal(45, crane.lifer.localEulerAngles.x, 1);
		Assert.Equal(Vector2.zero, ocean.material.mainTextureOffset);

		excavator.ForwardMoveChain();
		Host.Step();
		Assert.Equal(2 * Time.time, ocean.material.mainTextureOffset.y, 3);
		excavator.ReverseMoveChain();
		Host.Step();
		Assert.Equal(-2 * Time.time, ocean.material.mainTextureOffset.y, 3);
		excavator.ForwardStopChain();

		// After five seconds in all, the dumper body reads 45. Ten degrees a second would give 50,
		// so the body stops at 45.
		Host.Seconds(4);
		Assert.Equal(45, dumper.BackBody.localEulerAngles.x, 1);
		// Neutral stops each tool where it is: the angles taken right after stay the same for
		// another second, and the stopped chain leaves the ocean offset at 0.
		dumper.Neutral();
		excavator.Neutral();
		loader.Neutral();
		tractor.Neutral();
		float door = Angle(dumper.BackDoor), arm = Angle(excavator.FrontArm), loaderArm = Angle(loader.Arm), tiller = Angle(tractor.Rototiller);
		Host.Seconds(1);
		Assert.Equal(door, Angle(dumper.BackDoor));
		Assert.Equal(arm, Angle(excavator.FrontArm));
		Assert.Equal(loaderArm, Angle(loader.Arm));
		Assert.Equal(tiller, Angle(tractor.Rototiller));
		Assert.Equal(0, ocean.material.mainTextureOffset.y);
	}

	[Fact]
	public void LongCrane()
	{
		// The three sliders are never assigned to a field; they are created before the first step
		// so they exist when the input and the crane start.
		var rotate = Add<Slider>("CraneUpperRoate");
		var dipper = Add<Slider>("CraneDipper");
		var boom = Add<Slider>("CraneBoom");
		var input = Add<CraneWrokingToolInput>("Input");
		var crane = Add<Longcraneworking>("Crane");
		crane.CraneUperPart = Make("Upper");
		crane.CraneUperBar = Make("Bar");
		crane.craneextendedbaar = Make("Extension");
		crane.craneextendedbaar.transform.localPosition = new Vector3(0, 0, 5);
		Host.Step();

		// Each control sets a slider value and then makes its call. Rotating sets the speed to 1,
		// and extending drops it to 0.5.
		rotate.value = 1;
		input.RoateCrane();
		Assert.Equal(1, CraneWrokingToolInput.speed);
		dipper.value = 1;
		input.RotateUp();
		boom.value = 0.75f;
		input.CraneExtend();
		Assert.Equal(0.5f, CraneWrokingToolInput.speed);
		// One second turns the upper part 10 degrees, tilts the bar to 350, extends the arm from z
		// 5 to 6 and turns it to 355.
		Host.Seconds(1);
		Assert.Equal(10, crane.CraneUperPart.transform.localEulerAngles.y, 1);
		Assert.Equal(350, crane.CraneUperBar.transform.localEulerAngles.x, 1);
		Assert.Equal(6, crane.craneextendedbaar.transform.localPosition.z, 1);
		Assert.Equal(355, crane.craneextendedbaar.transform.localEulerAngles.y, 1);
		// Four more seconds leave the bar's rotation x between -0.28 and -0.275, and the extension
		// near 6.58 rather than the 10 that 1 unit a second would reach, so both movements stop at
		// a limit.
		Host.Seconds(4);
		Assert.InRange(crane.CraneUperBar.transform.localRotation.x, -0.28f, -0.275f);
		Assert.InRange(crane.craneextendedbaar.transform.localPosition.z, 6.57f, 6.59f);

		// Releasing puts the rotate slider back to 0.5 and clears all three flags, so the upper
		// part stops turning.
		input.ReleaseRotateButton();
		Assert.Equal(0.5f, rotate.value);
		Assert.False(CraneWrokingToolInput.rotatecraneflag || CraneWrokingToolInput.rotateupflag || CraneWrokingToolInput.craneextendflag);
		Vector3 upper = crane.CraneUperPart.transform.localEulerAngles;
		Host.Seconds(1);
		Assert.Equal(upper, crane.CraneUperPart.transform.localEulerAngles);
	}

	/// <summary>
	/// A tagged trigger box with a hidden MeshRenderer, so a test can see a component reveal the
	/// box or swap its material.
	/// </summary>
	static GameObject Plane(string name, Vector3 position, string tag)
	{
		var plane = Box(name, position, tag);
		plane.GetComponent<BoxCollider>().isTrigger = true;
		plane.AddComponent<MeshRenderer>().enabled = false;
		return plane;
	}

	[Fact]
	public void FieldWork()
	{
		// The plough at the origin touches the field ahead and the mud behind it. Each later rig
		// sits 10 units further along x.
		var plough = Box("Plough", Vector3.zero).AddComponent<Ploughing>();
		plough.mud1_mat = new Material();
		var field = Plane("Field", new Vector3(0, 0, 0.5f), "plougplane");
		var mud = Plane("Mud", new Vector3(0, 0, -0.5f), "mudplane");
		var patch = Plane("Patch", new Vector3(10, 0, 0), "Untagged");
		var cultivate = patch.AddComponent<Cultivate>();
		cultivate.Watered = new Material();
		// A box tagged "Cultivate" over the patch reveals it without retagging it. Watering it
		// later swaps in the Watered material and tags it "changed".
		Box("Cultivator", new Vector3(10, 0, 0.5f), "Cultivate");
		var seeder = Box("Seeder", new Vector3(20, 0, 0)).AddComponent<ShakeAndSeed>();
		seeder.water_particles = Make("Water", active: false);
		seeder.spray_particles = Make("Spray", active: false);
		seeder.water_material = new Material();
		var seedPlane = Plane("SeedPlane", new Vector3(20, 0, 0.5f), "mudplane");
		var roller = Box("Roller", new Vector3(30, 0, 0)).AddComponent<MudRolling>();
		roller.mud_material = new Material();
		var rolled = Plane("Rolled", new Vector3(30, 0, 0.5f), "mudplane");
		var drop = Plane("Drop", new Vector3(30, 0, -0.5f), "muddrop");
		// The dragging mud turns on over a "mudplane" and off once a "road" plane is touched.
		var dragging = Box("Dragger", new Vector3(40, 0, 0)).AddComponent<DraggingMudActive>();
		dragging.dragging_mud = Make("DraggingMud", active: false);
		Plane("DragPlane", new Vector3(40, 0, 0.5f), "mudplane");
		Host.Step();

		Assert.True(field.GetComponent<MeshRenderer>().enabled);
		Assert.Same(plough.mud1_mat, mud.GetComponent<MeshRenderer>().material);
		Assert.True(patch.GetComponent<MeshRenderer>().enabled);
		Assert.Equal("Untagged", patch.tag);
		Assert.Same(roller.mud_material, rolled.GetComponent<MeshRenderer>().material);
		Assert.False(drop.activeSelf);
		Assert.True(dragging.dragging_mud.activeSelf);
		// Three more steps give the seeder time to shake away from its starting rotation.
		Host.Step(3);
		Assert.NotEqual(Quaternion.identity, seeder.transform.localRotation);

		Box("WaterCart", new Vector3(10, 0, -0.5f), "Watering");
		Plane("Road", new Vector3(40, 0, -0.5f), "road");
		Host.Seconds(3);
		Assert.Same(cultivate.Watered, patch.GetComponent<MeshRenderer>().material);
		Assert.Equal("changed", patch.tag);
		Assert.False(dragging.dragging_mud.activeSelf);
		// Within three seconds the seeder retags its plane "waterplane". Toggling the plane makes
		// it enter the trigger again, and with a "crop" plane also touching, the water and spray
		// effects come on and the plane gets water_material.
		Assert.Equal("waterplane", seedPlane.tag);
		seedPlane.SetActive(false);
		Host.Step();
		seedPlane.SetActive(true);
		Plane("Crop", new Vector3(20, 0, -0.5f), "crop");
		Host.Step();
		Assert.True(seeder.water_particles.activeSelf && seeder.spray_particles.activeSelf);
		Assert.Same(seeder.water_material, seedPlane.GetComponent<MeshRenderer>().material);
	}

	[Fact]
	public void HarvestAndBundles()
	{
		var game = BuildGame();
		Host.Step();
		game.OkBtnClick();
		// Layout builds the scoop rig at x 30 with cameras, dumper, end parking and crane
		// controls; it is called again after the restart to lay out a fresh rig.
		CropPickup pickup = null;
		void Layout()
		{
			pickup = Box("cranescoop", new Vector3(30, 0, 0)).AddComponent<CropPickup>();
			pickup.sm = Add<SmoothFollow>("Camera");
			pickup.smold = Add<SmoothFollowOld>("SecondCamera");
			pickup.Dumper = Make("Dumper");
			pickup.Dumper.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
			pickup.EndParking = Make("EndParking", active: false);
			pickup.crane_controller = Make("CraneControls");
			pickup.long_crane = Add<Longcraneworking>("LongCrane");
		}
		// Each bundle is a "bundle" trigger at (10,0,0) whose CropDrop points to a hidden "Placed"
		// object that a drop reveals.
		GameObject Bundle()
		{
			var made = Plane("Bundle", new Vector3(10, 0, 0), "bundle");
			made.AddComponent<CropDrop>().corresponding_obj = Make("Placed", active: false);
			return made;
		}
		Layout();
		// The cutter at the origin touching the crop hides it and reveals the bundle linked
		// through ActivateBundle.
		Box("Cutter", Vector3.zero).AddComponent<CropHarvesting>();
		var crop = Plane("Crop", new Vector3(0, 0, 0.5f), "crop");
		var bundle = Bundle();
		bundle.SetActive(false);
		crop.AddComponent<ActivateBundle>().BundleObj = bundle;
		Host.Step();
		Assert.False(crop.activeSelf);
		Assert.True(bundle.activeSelf);
		// Moving the scoop onto the bundle parents the bundle to the scoop and clears its tag so
		// it isn't picked twice; canPick stays false while it is held.
		pickup.transform.position = new Vector3(10, 0, 0.5f);
		Host.Step();
		Assert.Same(pickup.transform, bundle.transform.parent);
		Assert.Equal("Untagged", bundle.tag);
		Assert.False(CropPickup.canPick);

		// Played again with a bundle held: the fourth bundle of the new play still hands over.
		game.OnRestartClick();
		Host.Step();
		Layout();
		var dump = Plane("Dump", new Vector3(20, 0, 0), "dumpobj");
		// Each pass carries one bundle from x 10 to the dump at x 20. total counts 1 to 4, the
		// bundle is unparented and hidden, and its Placed object is shown. Only the fourth pass
		// hides the dump and shows EndParking.
		for (int i = 1; i <= 4; i++)
		{
			bundle = Bundle();
			pickup.transform.position = new Vector3(10, 0, 0.5f);
			Host.Step();
			Assert.Same(pickup.transform, bundle.transform.parent);
			Assert.Equal(i, CropPickup.total);
			pickup.transform.position = new Vector3(20, 0, 0);
			Host.Step();
			Assert.True(CropPickup.canPick);
			Assert.Null(bundle.transform.parent);
			Assert.False(bundle.activeSelf);
			Assert.True(bundle.GetComponent<CropDrop>().corresponding_obj.activeSelf);
			Assert.Equal(i == 4, !dump.activeSelf && pickup.EndParking.activeSelf);
		}
		// After the fourth bundle the crane controls and the long crane are off, both cameras
		// follow the dumper, and its constraints go from FreezeAll to None.
		Assert.False(pickup.crane_controller.activeSelf || pickup.long_crane.enabled);
		Assert.Same(pickup.Dumper.transform, pickup.sm.target);
		Assert.Same(pickup.Dumper.transform, pickup.smold.target);
		Assert.Equal(RigidbodyConstraints.None, pickup.Dumper.GetComponent<Rigidbody>().constraints);
	}

	[Fact]
	public void MudPickAndDrop()
	{
		var game = BuildGame();
		Host.Step();
		game.OkBtnClick();
		// A bucket trigger touching a "mud" pile hides the pile, scales it to (0.6,0.6,0.5), shows
		// the load inside and sets PickMud.isPicked.
		var bucket = Plane("Bucket", Vector3.zero, "Untagged");
		var pick = bucket.AddComponent<PickMud>();
		pick.inside_child = Make("Load", active: false);
		var pile = Box("Pile", new Vector3(0, 0, 0.5f), "mud");
		Host.Step();
		Assert.False(pile.activeSelf);
		Assert.Equal(new Vector3(0.6f, 0.6f, 0.5f), pile.transform.localScale);
		Assert.True(pick.inside_child.activeSelf && PickMud.isPicked);

		// Layout gives the piece seven-entry arrays of hidden placed piles, drops, pick spots and
		// parkings, plus a vehicle Rigidbody. A drop numbered i reveals the placed pile at i and
		// moves the rest on to i + 1.
		MudPiece piece = null;
		void Layout()
		{
			piece = Plane("Piece", new Vector3(50, 0, 0), "Untagged").AddComponent<MudPiece>();
			piece.Dust = Make("Dust", active: false);
			piece.Dust.AddComponent<ParticleSystem>();
			piece.MudPlaced = Hidden("Placed", 7);
			piece.inside_mud_drop = Hidden("InsideDrop", 7);
			piece.MudToPick = Hidden("ToPick", 7);
			piece.Parking = Hidden("Parking", 7);
			piece.RBVehicle = Make("Vehicle").AddComponent<Rigidbody>();
		}
		// Each drop is a "muddrop" trigger next to the piece with one child mark, which the drop
		// hides.
		GameObject Drop(float z)
		{
			var place = Plane("MudDrop", new Vector3(50, 0, z), "muddrop");
			Make("Mark").transform.parent = place.transform;
			return place;
		}
		Layout();
		Drop(0.5f);
		// In the first play, one drop reveals Parking[1] about 1.8 seconds later.
		Host.Seconds(1.8f);
		Assert.True(piece.Parking[1].activeSelf);

		// Played again, the drops start from the first pile and parking.
		game.OnRestartClick();
		Host.Step();
		// The game is built again after the restart, since the restart removes the previous
		// controller.
		game = BuildGame();
		Host.Step();
		game.OkBtnClick();
		Layout();
		PickMud.isPicked = true;
		// Each of the five drops shows dust at once, makes the piece solid and hides the drop and
		// its mark. The results appear between 1.6 and 1.8 seconds later; then the dust is hidden,
		// the vehicle is no longer kinematic and the piece is a trigger again.
		for (int i = 0; i < 5; i++)
		{
			var place = Drop(0.5f);
			piece.RBVehicle.isKinematic = true;
			Host.Step();
			Assert.True(piece.Dust.activeSelf);
			Assert.False(piece.GetComponent<BoxCollider>().isTrigger || place.GetComponent<BoxCollider>().enabled || place.transform.GetChild(0).gameObject.activeSelf);
			Host.Seconds(1.6f);
			Assert.False(piece.MudPlaced[i].activeSelf);
			Host.Seconds(0.2f);
			Assert.True(piece.MudPlaced[i].activeSelf && piece.inside_mud_drop[i + 1].activeSelf && piece.MudToPick[i + 1].activeSelf && piece.Parking[i + 1].activeSelf);
			Assert.False(piece.MudToPick[i].activeSelf || piece.Parking[i].activeSelf || piece.Dust.activeSelf || piece.RBVehicle.isKinematic);
			Assert.True(piece.GetComponent<BoxCollider>().isTrigger);
			Assert.False(GameController.isGameover);
			// isPicked stays true through the first four drops and is false after the fifth, so
			// the next drop finds nothing carried.
			PickMud.isPicked = i < 4;
		}
		// Without a load, the sixth drop doesn't end the game. After the load is set again, a
		// fresh drop at -0.5, not the one still lying at +0.5, ends it.
		Drop(0.5f);
		Host.Step();
		Assert.False(GameController.isGameover);
		PickMud.isPicked = true;
		Drop(-0.5f);
		Host.Step();
		Assert.True(GameController.isGameover);
	}

	[Fact]
	public void SnowClearing()
	{
		Host.Level(3, "Level6");
		var game = BuildGame("UiCamera");
		Host.Step();
		game.OkBtnClick();
		// The blower sits 3 units up over a "clean" patch. Two steps hide the patch renderer, show
		// its cleared child and turn the snow effect on; the effect goes off once the blower moves
		// away.
		var blower = Box("Blower", new Vector3(0, 3, 0)).AddComponent<SnowDraging>();
		blower.Snow = Make("Snow", active: false);
		blower.Loader = Make("Loader", active: false);
		blower.sm = Add<SmoothFollow>("Camera");
		blower.HeapPick = Make("HeapPick", active: false);
		blower.LoaderControls = Make("LoaderControls", active: false);
		blower.mapPointer = Add<SmoothFollow>("MapPointer");
		blower.ParkingPointer = Add<SmoothFollow>("ParkingPointer");
		blower.Parking = Make("Parking");
		var patch = Plane("Patch", new Vector3(0, 3, 0.5f), "clean");
		Make("Cleared", active: false).transform.parent = patch.transform;
		Host.Step(2);
		Assert.False(patch.GetComponent<MeshRenderer>().enabled);
		Assert.True(patch.transform.GetChild(0).gameObject.activeSelf && blower.Snow.activeSelf);
		blower.transform.position = new Vector3(10, 3, 0);
		Host.Step();
		Assert.False(blower.Snow.activeSelf);

		// A "parkchange" marker swaps the blower for the loader. The blower is hidden and the
		// loader, heap pick and loader controls are shown. The camera and map pointer follow the
		// loader, the parking pointer targets Parking, and the mission dialog opens again on
		// mission sprite 1.
		Box("Change", new Vector3(10, 0, 0), "parkchange");
		Host.Step();
		Assert.False(blower.gameObject.activeSelf);
		Assert.True(blower.Loader.activeSelf && blower.HeapPick.activeSelf && blower.LoaderControls.activeSelf);
		Assert.Same(blower.Loader.transform, blower.sm.target);
		Assert.Same(blower.Loader.transform, blower.mapPointer.target);
		Assert.Same(blower.Parking.transform, blower.ParkingPointer.target);
		Assert.True(game.MissionDialoug.activeSelf);
		Assert.Same(game.Missions[1], game.MissionDialoug.GetComponent<Image>().sprite);
		game.OkBtnClick();

		// The loader landing on "parking" becomes kinematic and ends the game. After 1.6 seconds
		// the win dialog shows, with Win played once.
		var loader = Box("Loader", new Vector3(30, 3, 0));
		loader.AddComponent<Rigidbody>();
		loader.AddComponent<SnowDetection>();
		game.Win = new AudioClip();
		Box("Parking", new Vector3(30, 0, 0), "parking");
		Host.Step();
		Assert.True(loader.GetComponent<Rigidbody>().isKinematic && GameController.isGameover);
		Host.Seconds(1.6f);
		Assert.True(game.Gamedialoge.activeSelf);
		Assert.Single(game.GetComponent<AudioSource>().oneShots, game.Win);
	}

	[Fact]
	public void SnowHeapsAndScoop()
	{
		// Starting SnowDetection sets the fog density to 0.04. Touching "snowclean" hides the snow
		// and shows the inside heap; a "loader" plane then shows the loader's load and hides the
		// plough.
		var plough = Box("Plough", new Vector3(0, 10, 0)).AddComponent<SnowDetection>();
		plough.InsideHeap = Make("InsideHeap", active: false);
		plough.InsideLoader = Make("InsideLoader", active: false);
		var snow = Plane("Snow", new Vector3(0, 10, 0.5f), "snowclean");
		Box("Holder", new Vector3(0, 10, -0.5f), "holder");
		Host.Step();
		Assert.Equal(0.04f, RenderSettings.fogDensity);
		Assert.False(snow.activeSelf);
		Assert.True(plough.InsideHeap.activeSelf);
		Plane("LoaderBay", new Vector3(0.5f, 10, 0), "loader");
		Host.Step();
		Assert.True(plough.InsideLoader.activeSelf);
		Assert.False(plough.gameObject.activeSelf);

		// The heap is kinematic 20 units from the "ploughtruck" object and not at 11.
		Make("PloughTruck", "ploughtruck");
		var heap = Make("Heap");
		heap.AddComponent<Rigidbody>();
		heap.AddComponent<SnowHeap>();
		heap.transform.position = new Vector3(0, 0, 20);
		Host.Step();
		Assert.True(heap.GetComponent<Rigidbody>().isKinematic);
		heap.transform.position = new Vector3(0, 0, 11);
		Host.Step();
		Assert.False(heap.GetComponent<Rigidbody>().isKinematic);

		// The scoop takes a "heap" 1.5 units ahead but not one 2.5 ahead; taking it shows the
		// filled heap and hides the outside pile.
		var scoop = Add<ScoopUp>("Scoop");
		scoop.InsideHeap = Make("Filled", active: false);
		scoop.OutsideHeap = Make("Pile");
		var pile = Box("PileAhead", new Vector3(0, 0, 2.5f), "heap");
		Host.Step();
		Assert.False(scoop.InsideHeap.activeSelf);
		pile.transform.position = new Vector3(0, 0, 1.5f);
		Host.Step();
		Assert.True(scoop.InsideHeap.activeSelf);
		Assert.False(scoop.OutsideHeap.activeSelf);
	}

	/// <summary>
	/// A tagged parking box with a child Pose one unit up and turned 90 degrees. A vehicle parked
	/// on it is moved onto the pose, which is why the truck ends up at (0,1,0) with yaw 90.
	/// </summary>
	static GameObject Spot(string name, Vector3 position, string tag)
	{
		var spot = Box(name, position, tag);
		var pose = Make("Pose").transform;
		pose.parent = spot.transform;
		pose.localPosition = new Vector3(0, 1, 0);
		pose.localRotation = Quaternion.Euler(0, 90, 0);
		return spot;
	}

	[Fact]
	public void ParkingAndHandOver()
	{
		var game = BuildGame();
		game.Win = new AudioClip();
		Host.Step();
		game.OkBtnClick();
		var truck = Box("Truck", new Vector3(0, 2, 0));
		truck.AddComponent<Rigidbody>();
		var detection = truck.AddComponent<TruckDetection>();
		detection.HullController = Make("Hull", active: false);
		detection.VehicleDirection = Make("Direction");
		detection.NextArrow = Make("NextArrow", active: false);
		detection.SF = Add<SmoothFollow>("Camera");
		detection.Sfold = Add<SmoothFollowOld>("SecondCamera");
		detection.NextVehicle = Make("NextVehicle", active: false);
		detection.NextControls = Make("NextControls", active: false);
		detection.NextParking = Make("NextParking", active: false);
		detection.Mud = Make("Mud", active: false);
		detection.next_target_obj = Make("NextTarget");
		detection.mud_arrow = Make("MudArrow", active: false);
		// Parking on the start spot snaps the truck to the pose and hides the spot and the
		// direction marker. It shows the hull controls and the next arrow, and keeps the truck
		// kinematic for about two seconds: still kinematic at 1.9, released by 2.1.
		var start = Spot("Start", Vector3.zero, "startparking");
		Host.Step();
		Assert.False(start.activeSelf || detection.VehicleDirection.activeSelf);
		Assert.Equal(new Vector3(0, 1, 0), truck.transform.position);
		Assert.Equal(90, truck.transform.eulerAngles.y, 1);
		Assert.True(detection.HullController.activeSelf && detection.NextArrow.activeSelf && truck.GetComponent<Rigidbody>().isKinematic);
		Host.Seconds(1.9f);
		Assert.True(truck.GetComponent<Rigidbody>().isKinematic);
		Host.Seconds(0.2f);
		Assert.False(truck.GetComponent<Rigidbody>().isKinematic);

		// The shift spot one unit lower, where the released truck lands, shows the next vehicle,
		// its controls, parking, mud and arrow, and points both cameras at next_target_obj.
		Spot("Shift", new Vector3(0, -1, 0), "shiftparking");
		Host.Step();
		Assert.True(detection.NextVehicle.activeSelf && detection.NextControls.activeSelf && detection.NextParking.activeSelf && detection.Mud.activeSelf && detection.mud_arrow.activeSelf);
		Assert.False(detection.HullController.activeSelf);
		Assert.Same(detection.next_target_obj.transform, detection.SF.target);
		Assert.Same(detection.next_target_obj.transform, detection.Sfold.target);

		// A "parkingover" box lower still catches the truck; the win dialog shows and Win is
		// played once.
		Box("End", new Vector3(0, -2, 0), "parkingover");
		Host.Seconds(1.6f);
		Assert.True(game.Gamedialoge.activeSelf);
		Assert.Single(game.GetComponent<AudioSource>().oneShots, game.Win);
	}

	[Fact]
	public void ParkingOfTheOtherMachines()
	{
		var game = BuildGame();
		game.Win = new AudioClip();
		Host.Step();
		game.OkBtnClick();
		// The rigs sit 20 units apart on x, so each vehicle touches only its own spot.
		var roller = Box("Roller", new Vector3(0, 2, 0)).AddComponent<RollerDetection>();
		roller.gameObject.AddComponent<Rigidbody>();
		roller.arrow = Make("Arrow");
		roller.next_vehicle = Make("NextVehicle", active: false);
		roller.next_parking = Make("NextParking", active: false);
		roller.next_arrow = Make("NextArrow", active: false);
		roller.sf = Add<SmoothFollow>("Camera");
		roller.sf_old = Add<SmoothFollowOld>("SecondCamera");
		Spot("RollerShift", Vector3.zero, "shiftparking");
		var crane = Box("Crane", new Vector3(20, 2, 0));
		crane.AddComponent<Rigidbody>();
		crane.AddComponent<CraneDetection>();
		Spot("CraneStart", new Vector3(20, 0, 0), "startparking");
		var harvester = Box("Harvester", new Vector3(40, 2, 0)).AddComponent<HarvestDetection>();
		harvester.gameObject.AddComponent<Rigidbody>();
		harvester.start_parking = Make("StartParking", active: false);
		harvester.start_arrow = Make("StartArrow", active: false);
		var arrow = Plane("Arrow", new Vector3(60, 0, 0), "Untagged").AddComponent<DirectionalArrows>();
		arrow.NextObj = Make("Next", active: false);
		Box("Vehicle", new Vector3(60, 0, 0.5f), "vehicle");
		// After one step the roller hides itself and hands over to its next vehicle, and the crane
		// snaps to its pose at (20,1,0) and turns kinematic. The harvester shows its start parking
		// and arrow, and the arrow touched by a "vehicle" box hides itself and reveals NextObj.
		Host.Step();
		Assert.False(roller.gameObject.activeSelf);
		Assert.True(roller.next_vehicle.activeSelf && roller.next_parking.activeSelf && roller.next_arrow.activeSelf);
		Assert.Same(roller.next_vehicle.transform, roller.sf.target);
		Assert.Same(roller.next_vehicle.transform, roller.sf_old.target);
		Assert.Equal(new Vector3(20, 1, 0), crane.transform.position);
		Assert.True(crane.GetComponent<Rigidbody>().isKinematic);
		Assert.True(harvester.start_parking.activeSelf && harvester.start_arrow.activeSelf);
		Assert.False(arrow.gameObject.activeSelf);
		Assert.True(arrow.NextObj.activeSelf);

		// The excavator on a shift spot snaps to its pose and ends the game, with Win played once.
		var excavator = Box("Excavator", new Vector3(80, 2, 0));
		excavator.AddComponent<Rigidbody>();
		excavator.AddComponent<ExcavatorDetection>();
		Spot("ExcavatorShift", new Vector3(80, 0, 0), "shiftparking");
		Host.Step();
		Assert.Equal(new Vector3(80, 1, 0), excavator.transform.position);
		Assert.True(GameController.isGameover);
		Host.Seconds(1.6f);
		Assert.Single(game.GetComponent<AudioSource>().oneShots, game.Win);
		// A "parkingover" box under the harvester is hidden by the next step.
		var end = Box("HarvestEnd", new Vector3(40, 0, 0), "parkingover");
		Host.Step();
		Assert.False(end.activeSelf);
	}
}
