/*
 * Exercises the scene components through a simulated host: each test builds GameObjects with Add,
 * Make and Box, wires the fields the component reads, then advances the host by frames (Step) or
 * by time (Seconds) with scripted touches or mouse input, and asserts on the resulting activation,
 * camera and transform state. The tests assume a shared stepping order: fields are assigned before
 * the first Step, so each component sees its references on its first update.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using StandIn;
using Xunit;

public class WorldTests : Scene
{
	[Fact]
	public void Bus()
	{
		// The stored vehicle index 2 must select Busses[2] and ReversePivot[2]; every other bus is
		// expected to stay inactive.
		PlayerPrefs.SetInt("Vehicle", 2);
		var activation = Add<BusActivation>("Buses");
		activation.Busses = new GameObject[4];
		activation.ReversePivot = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			activation.Busses[i] = Make("Bus" + i, active: false);
			activation.ReversePivot[i] = Make("Pivot" + i);
		}
		// The expected targets show that follow_script[1] tracks the chosen bus and
		// follow_script[2] tracks that bus's pivot.
		activation.follow_script = new[] { Add<SmoothFollow>("Camera"), Add<SmoothFollow>("MapPointer"), Add<SmoothFollow>("BackCamera") };
		var cameras = activation.Busses[2].AddComponent<CameraHandler>();
		cameras.back_cam = Make("Back");
		cameras.free_cam = Make("Free", active: false);
		Host.Step();
		Assert.True(activation.Busses[2].activeSelf);
		Assert.False(activation.Busses[0].activeSelf);
		Assert.Same(activation.Busses[2].transform, activation.follow_script[1].target);
		Assert.Same(activation.ReversePivot[2].transform, activation.follow_script[2].target);
		// Each CameraAssign call toggles the chosen bus's handler: the first call turns the free
		// camera on and the back camera off, and the second call turns the back camera on again.
		activation.CameraAssign();
		Assert.True(cameras.free_cam.activeSelf);
		Assert.False(cameras.back_cam.activeSelf);
		activation.CameraAssign();
		Assert.True(cameras.back_cam.activeSelf);

		var boarding = Add<CharacterForward>("Boarding");
		var leaving = Add<CharacterBackward>("Leaving");
		boarding.passengers = new[] { Add<Animation>("In").gameObject };
		leaving.passengers = new[] { Add<Animation>("Out0").gameObject, Add<Animation>("Out1").gameObject };
		Host.Step();
		boarding.Move_forward();
		leaving.Move_backward();
		Assert.True(boarding.passengers[0].GetComponent<Animation>().IsPlaying("Move_Walk225"));
		Assert.True(leaving.passengers[1].GetComponent<Animation>().IsPlaying("Move_Walk225"));
		// One second of walking is expected to move each passenger about one unit along z, on both
		// the boarding and the leaving sides.
		Host.Seconds(1);
		Assert.Equal(1, boarding.passengers[0].transform.position.z, 1);
		Assert.Equal(1, leaving.passengers[1].transform.position.z, 1);
		// At about 2.05 seconds in total, only the leaving passengers are expected to be
		// deactivated; the boarding passenger stays active.
		Host.Seconds(1.05f);
		Assert.False(leaving.passengers[0].activeSelf || leaving.passengers[1].activeSelf);
		Assert.True(boarding.passengers[0].activeSelf);
	}

	[Fact]
	public void Cameras()
	{
		var changer = Add<ChangeCameras>("Changer");
		changer.AllCameras = new[] { Make("Cam0"), Make("Cam1", active: false), Make("Cam2", active: false) };
		Host.Step();
		// Two calls step from Cam0 to Cam2 with exactly one camera active; the third call wraps
		// back to index 0.
		changer.ChangeCam();
		changer.ChangeCam();
		Assert.True(changer.AllCameras[2].activeSelf);
		Assert.False(changer.AllCameras[1].activeSelf);
		changer.ChangeCam();
		Assert.True(changer.AllCameras[0].activeSelf);
		Assert.False(changer.AllCameras[2].activeSelf);
		// With a single camera, cycling must wrap back to the same camera and leave it active.
		var single = Add<ChangeCameras>("SingleChanger");
		single.AllCameras = new[] { Make("OnlyCam") };
		Host.Step();
		single.ChangeCam();
		Assert.True(single.AllCameras[0].activeSelf);

		var look = Add<CamRotation>("Look");
		look.gameObject.AddComponent<Camera>().tag = "MainCamera";
		// The touch is supplied for only one step and then cleared, yet after two seconds the
		// pitch is expected at 280, which is -80 degrees.
		Host.Touches(new Touch { position = new Vector2(400, 200), deltaPosition = new Vector2(0, -200), phase = TouchPhase.Moved });
		Host.Step();
		Host.Touches();
		Host.Seconds(2);
		Assert.Equal(280, look.transform.localEulerAngles.x, 0);
		// While a UI object is selected, a touch drag is expected to leave rotx at zero.
		EventSystem.current = Add<EventSystem>("Events");
		EventSystem.current.currentSelectedGameObject = Make("FireButton");
		Host.Touches(new Touch { position = new Vector2(400, 200), deltaPosition = new Vector2(100, 0), phase = TouchPhase.Moved });
		Host.Step();
		Assert.Equal(0, look.rotx);

		var control = Add<CameraControl>("Control");
		Host.Step();
		// The helper presses, moves and releases across three steps, so the component sees the
		// whole drag as one gesture.
		void Drag(float fromY, float toY)
		{
			Host.Mouse(new Vector3(400, fromY), true);
			Host.Step();
			Host.Mouse(new Vector3(400, toY), true);
			Host.Step();
			Host.Mouse(new Vector3(400, toY), false);
			Host.Step();
		}
		// Moving up 50 pixels from 240 to 190 gives 20 degrees; the later drags fit one degree per
		// pixel: 20 - 39 = -19 (341), then -19 + 10 = -9 (351).
		Drag(240, 190);
		Assert.Equal(20, control.transform.localEulerAngles.x, 1);
		Drag(240, 279);
		Assert.Equal(341, control.transform.localEulerAngles.x, 1);
		Drag(240, 230);
		Assert.Equal(351, control.transform.localEulerAngles.x, 1);

		var touchLook = Add<TouchRectangle>("TouchLook");
		touchLook.playerCamera = Add<Camera>("PlayerCamera");
		// Finger 1 begins at x 200 and moves to x 300, and that 100-pixel move is expected to yaw
		// the player camera by 2 degrees.
		Host.Touches(new Touch { fingerId = 1, position = new Vector2(200, 200), phase = TouchPhase.Began });
		Host.Step();
		Host.Touches(new Touch { fingerId = 1, position = new Vector2(300, 200), phase = TouchPhase.Moved });
		Host.Step();
		Assert.Equal(2, touchLook.playerCamera.transform.eulerAngles.y, 1);
	}

	[Fact]
	public void CamerasIntroFallAndJerk()
	{
		var fall = Add<FallingStone>("Intro");
		fall.fallingObject = Make("Stone");
		fall.fallCamera = Add<Camera>("FallCamera");
		fall.mainCamera = Add<Camera>("MainCamera");
		fall.secondCamera = Add<Camera>("SecondCamera");
		fall.uiCamera = Add<Camera>("UiCamera");
		// The jerk component is expected to hold a 3-degree pitch through the first frames and is
		// then disabled.
		var jerk = Add<CameraJerk>("Jerk");
		Host.Step();
		Assert.True(fall.fallCamera.enabled);
		Assert.False(fall.mainCamera.enabled || fall.uiCamera.enabled);
		Assert.Equal(3, jerk.transform.localEulerAngles.x, 1);
		Host.Step(3);
		Assert.Equal(3, jerk.transform.localEulerAngles.x, 1);
		jerk.enabled = false;
		// The falling stone must still exist at 10.9 seconds and be destroyed by 11.1 seconds,
		// restoring the main, second and UI cameras.
		Host.Seconds(10.9f);
		Assert.True(fall);
		Assert.True(fall.fallingObject.transform.position.z < -3);
		Host.Seconds(0.2f);
		Assert.False(fall);
		Assert.True(fall.mainCamera.enabled && fall.secondCamera.enabled && fall.uiCamera.enabled);
		Assert.False(fall.fallCamera.enabled);
		Assert.Equal(0, Quaternion.Angle(Quaternion.identity, jerk.transform.localRotation), 1);

		var side = Box("SideTrigger", new Vector3(50, 0, 0)).AddComponent<SideCamActive>();
		side.GetComponent<BoxCollider>().isTrigger = true;
		side.sideCam = Make("SideCamera", active: false);
		// The overlapping box tagged CarAnchor inside the trigger is expected to activate the side
		// camera within two steps.
		Box("Anchor", new Vector3(50, 0, 0.5f), "CarAnchor");
		Host.Step(2);
		Assert.True(side.sideCam.activeSelf);
	}

	[Fact]
	public void TrailerHitch()
	{
		var trailer = Make("Trailer");
		trailer.AddComponent<Rigidbody>().isKinematic = true;
		var hitch = trailer.AddComponent<Toejoint>();
		hitch.AnchorPoint = Box("CarAnchor", new Vector3(0, 0, 1), "CarAnchor").transform;
		hitch.AnchorPoint.parent = trailer.transform;
		hitch.backWheels = Make("BackWheels");
		hitch.SideCamera = Make("SideCamera");
		hitch.cameraPoint = Make("CameraPoint");
		var side = Box("Side", new Vector3(0, 0, 1.5f), "side");
		side.GetComponent<BoxCollider>().isTrigger = true;
		var truck = Make("Truck");
		Box("TruckAnchor", new Vector3(0, 0, 5), "TruckAnchor").transform.parent = truck.transform;
		Host.Step();
		// Moving the side trigger away from the anchor is expected to deactivate the side camera.
		side.transform.position = new Vector3(0, 0, -40);
		Host.Step();
		Assert.False(hitch.SideCamera.activeSelf);
		hitch.SideCamera.SetActive(true);

		// The truck anchor sits at local z 5, so placing the truck at -3.5 puts it at world z 1.5,
		// where it overlaps the trailer's anchor at z 1.
		truck.transform.position = new Vector3(0, 0, -3.5f);
		Host.Step(2);
		var joint = truck.GetComponent<CharacterJoint>();
		Assert.Same(trailer.GetComponent<Rigidbody>(), joint.connectedBody);
		Assert.Equal(-30, joint.lowTwistLimit.limit);
		Assert.Equal(30, joint.swing1Limit.limit);
		// isHitched is static, so its value carries over to any later test in the same process.
		Assert.True(Toejoint.isHitched);
		Assert.False(trailer.GetComponent<Rigidbody>().isKinematic || hitch.backWheels.activeSelf || hitch.SideCamera.activeSelf || hitch.cameraPoint.activeSelf);
		// After hitching, both the anchor object and the Toejoint component are expected to be
		// destroyed.
		Assert.False(hitch.AnchorPoint || hitch);
	}

	[Fact]
	public void Follow()
	{
		var target = Make("Target").transform;
		var follow = Add<SmoothFollow>("Camera");
		var old = Add<SmoothFollowOld>("SecondCamera");
		// Without a target, the follow camera is expected to stay at the origin.
		Host.Seconds(1);
		Assert.Equal(Vector3.zero, follow.transform.position);
		follow.SetTarget(target);
		old.SetTarget(target);
		// After three seconds, both followers are expected to settle 5 units above and 10 units
		// behind the target on z, and the new follower to face the target.
		target.position = new Vector3(40, 0, 40);
		Host.Seconds(3);
		Assert.True(Vector3.Distance(new Vector3(40, 5, 30), follow.transform.position) < 0.05f);
		Assert.True(Vector3.Distance(new Vector3(40, 5, 30), old.transform.position) < 0.05f);
		Assert.True(Vector3.Dot(follow.transform.forward, (target.position - follow.transform.position).normalized) > 0.999f);
	}
}
