using UnityEngine;
using UnityEngine.UI;
using StandIn;
using Xunit;

public class MachineTests : Scene
{
	static float Angle(Transform t) => Quaternion.Angle(Quaternion.identity, t.localRotation);
	static Transform Part(string name) => Make(name).transform;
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
		dumper.BackBodyScroller = Bar("BodyBar", 1);
		dumper.BackDoorScroller = Bar("DoorBar", 0);
		var excavator = Add<ExcavatorHandler>("Excavator");
		excavator.BaseBody = Part("Base");
		excavator.UpperPart = Part("Upper");
		excavator.FrontArm = Part("Arm");
		excavator.Holder = Part("Holder");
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
		var crane = Add<CraneController>("Crane");
		crane.upSlider = Add<Slider>("UpSlider");
		crane.upSlider.value = 0.5f;
		crane.lifer = Part("Lifter");
		var ocean = Add<MeshRenderer>("Ocean");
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

		Host.Seconds(4);
		Assert.Equal(45, dumper.BackBody.localEulerAngles.x, 1);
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

		rotate.value = 1;
		input.RoateCrane();
		Assert.Equal(1, CraneWrokingToolInput.speed);
		dipper.value = 1;
		input.RotateUp();
		boom.value = 0.75f;
		input.CraneExtend();
		Assert.Equal(0.5f, CraneWrokingToolInput.speed);
		Host.Seconds(1);
		Assert.Equal(10, crane.CraneUperPart.transform.localEulerAngles.y, 1);
		Assert.Equal(350, crane.CraneUperBar.transform.localEulerAngles.x, 1);
		Assert.Equal(6, crane.craneextendedbaar.transform.localPosition.z, 1);
		Assert.Equal(355, crane.craneextendedbaar.transform.localEulerAngles.y, 1);
		Host.Seconds(4);
		Assert.InRange(crane.CraneUperBar.transform.localRotation.x, -0.28f, -0.275f);
		Assert.InRange(crane.craneextendedbaar.transform.localPosition.z, 6.57f, 6.59f);

		input.ReleaseRotateButton();
		Assert.Equal(0.5f, rotate.value);
		Assert.False(CraneWrokingToolInput.rotatecraneflag || CraneWrokingToolInput.rotateupflag || CraneWrokingToolInput.craneextendflag);
		Vector3 upper = crane.CraneUperPart.transform.localEulerAngles;
		Host.Seconds(1);
		Assert.Equal(upper, crane.CraneUperPart.transform.localEulerAngles);
	}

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
		var plough = Box("Plough", Vector3.zero).AddComponent<Ploughing>();
		plough.mud1_mat = new Material();
		var field = Plane("Field", new Vector3(0, 0, 0.5f), "plougplane");
		var mud = Plane("Mud", new Vector3(0, 0, -0.5f), "mudplane");
		var patch = Plane("Patch", new Vector3(10, 0, 0), "Untagged");
		var cultivate = patch.AddComponent<Cultivate>();
		cultivate.Watered = new Material();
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
		Host.Step(3);
		Assert.NotEqual(Quaternion.identity, seeder.transform.localRotation);

		Box("WaterCart", new Vector3(10, 0, -0.5f), "Watering");
		Plane("Road", new Vector3(40, 0, -0.5f), "road");
		Host.Seconds(3);
		Assert.Same(cultivate.Watered, patch.GetComponent<MeshRenderer>().material);
		Assert.Equal("changed", patch.tag);
		Assert.False(dragging.dragging_mud.activeSelf);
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
		CropPickup.total = 3;
		CropPickup.canPick = true;
		Box("Cutter", Vector3.zero).AddComponent<CropHarvesting>();
		var crop = Plane("Crop", new Vector3(0, 0, 0.5f), "crop");
		var bundle = Plane("Bundle", new Vector3(10, 0, 0), "bundle");
		bundle.SetActive(false);
		crop.AddComponent<ActivateBundle>().BundleObj = bundle;
		var drop = bundle.AddComponent<CropDrop>();
		drop.corresponding_obj = Make("Placed", active: false);
		Host.Step();
		Assert.False(crop.activeSelf);
		Assert.True(bundle.activeSelf);

		var scoop = Box("cranescoop", new Vector3(10, 0, 0.5f));
		var pickup = scoop.AddComponent<CropPickup>();
		pickup.sm = Add<SmoothFollow>("Camera");
		pickup.smold = Add<SmoothFollowOld>("SecondCamera");
		pickup.Dumper = Make("Dumper");
		pickup.Dumper.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		pickup.EndParking = Make("EndParking", active: false);
		pickup.crane_controller = Make("CraneControls");
		pickup.long_crane = Add<Longcraneworking>("LongCrane");
		Host.Step();
		Assert.Same(scoop.transform, bundle.transform.parent);
		Assert.Equal("Untagged", bundle.tag);
		Assert.Equal(4, CropPickup.total);
		Assert.False(CropPickup.canPick);

		var dump = Plane("Dump", new Vector3(20, 0, 0), "dumpobj");
		scoop.transform.position = new Vector3(20, 0, 0);
		Host.Step();
		Assert.True(CropPickup.canPick);
		Assert.Null(bundle.transform.parent);
		Assert.False(bundle.activeSelf || dump.activeSelf || pickup.crane_controller.activeSelf || pickup.long_crane.enabled);
		Assert.True(drop.corresponding_obj.activeSelf && pickup.EndParking.activeSelf);
		Assert.Same(pickup.Dumper.transform, pickup.sm.target);
		Assert.Same(pickup.Dumper.transform, pickup.smold.target);
		Assert.Equal(RigidbodyConstraints.None, pickup.Dumper.GetComponent<Rigidbody>().constraints);
	}

	static GameObject[] Hidden(string name, int count)
	{
		var list = new GameObject[count];
		for (int i = 0; i < count; i++) list[i] = Make(name + i, active: false);
		return list;
	}

	[Fact]
	public void MudPickAndDrop()
	{
		var game = BuildGame();
		Host.Step();
		game.OkBtnClick();
		var bucket = Plane("Bucket", Vector3.zero, "Untagged");
		var pick = bucket.AddComponent<PickMud>();
		pick.inside_child = Make("Load", active: false);
		var pile = Box("Pile", new Vector3(0, 0, 0.5f), "mud");
		Host.Step();
		Assert.False(pile.activeSelf);
		Assert.Equal(new Vector3(0.6f, 0.6f, 0.5f), pile.transform.localScale);
		Assert.True(pick.inside_child.activeSelf && PickMud.isPicked);

		var piece = Plane("Piece", new Vector3(50, 0, 0), "Untagged").AddComponent<MudPiece>();
		piece.Dust = Make("Dust", active: false);
		piece.Dust.AddComponent<ParticleSystem>();
		piece.MudPlaced = Hidden("Placed", 7);
		piece.inside_mud_drop = Hidden("InsideDrop", 7);
		piece.MudToPick = Hidden("ToPick", 7);
		piece.Parking = Hidden("Parking", 7);
		piece.RBVehicle = Make("Vehicle").AddComponent<Rigidbody>();
		GameObject Drop(float z)
		{
			var place = Plane("MudDrop", new Vector3(50, 0, z), "muddrop");
			Make("Mark").transform.parent = place.transform;
			return place;
		}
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
			PickMud.isPicked = i < 4;
		}
		Drop(0.5f);
		Host.Step();
		Assert.False(GameController.isGameover);
		PickMud.isPicked = true;
		Drop(-0.5f);
		Host.Step();
		Assert.True(GameController.isGameover);
	}
}
