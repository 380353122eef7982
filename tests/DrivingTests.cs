/*
 * Drives the car, steering, traffic, jeep and on-foot fighter components through a stepped scene
 * and checks what they produce. The helpers build a car from a Rigidbody, a CarController and four
 * child objects that carry WheelColliders. The same array is used as both wheels and tyre, so the
 * torques the controller writes can be read back from each collider. Each test sets PlayerPrefs or
 * static flags before stepping. The asserts only hold after Host.Step or Host.Seconds has run, so
 * a set-up line must come before the step that follows it.
 */
using UnityEngine;
using StandIn;
using Xunit;

public class DrivingTests : Scene
{
	/// <summary>
	/// Creates Wheel0 to Wheel3 as children of the car, each with a WheelCollider, and returns
	/// their transforms in index order; the tests address wheels by these indices.
	/// </summary>
	static Transform[] Wheels(GameObject car)
	{
		var wheels = new Transform[4];
		for (int i = 0; i < 4; i++)
		{
			var wheel = Make("Wheel" + i);
			wheel.transform.parent = car.transform;
			wheel.AddComponent<WheelCollider>();
			wheels[i] = wheel.transform;
		}
		return wheels;
	}

	/// <summary>
	/// Reads the collider back from a wheel transform, so asserts see the torque and steer values
	/// the controller wrote.
	/// </summary>
	static WheelCollider Wheel(CarController car, int i) => car.wheels[i].GetComponent<WheelCollider>();

	/// <summary>
	/// Mass 1000 and enginePower 1000 are the inputs behind the 600 motor torque asserted later;
	/// wheels 0 and 1 are also handed over as frdisks.
	/// </summary>
	static CarController BuildCar()
	{
		var car = Make("Car", "Maincar");
		car.AddComponent<Rigidbody>().mass = 1000;
		var controller = car.AddComponent<CarController>();
		controller.enginePower = 1000;
		controller.Center_of_Mass_Break = new Vector3(0, -1, 0);
		controller.wheels = controller.tyre = Wheels(car);
		controller.frdisks = new[] { controller.wheels[0], controller.wheels[1] };
		return controller;
	}

	[Fact]
	public void Driving()
	{
		// The prefs are written before the car is built and stepped, so its first step sees steer
		// 27 and four-wheel drive on; without them the divider is 13.5 and drive is two-wheel, as
		// the next test shows.
		PlayerPrefs.SetInt("steer", 27);
		PlayerPrefs.SetInt("fourwheeldrive", 1);
		var car = BuildCar();
		var audio = car.gameObject.AddComponent<CarAudioController>();
		audio.carIdle_audio = car.gameObject.AddComponent<AudioSource>();
		audio.caridle = new AudioClip();
		// The first step applies the prefs and starts the idle sound: divider 10, looping playback
		// with a delay of 2, and the caridle clip on the idle source.
		Host.Step();
		Assert.Equal(10, car.divider);
		Assert.True(car.isFourWheelDrive);
		Assert.True(car.carIdle_audio.loop && car.carIdle_audio.isPlaying);
		Assert.Equal(2, car.carIdle_audio.playDelay);
		Assert.Same(audio.caridle, audio.carIdle_audio.clip);

		// With four-wheel drive every wheel gets 600; in two-wheel drive wheel 2 gets 600 and
		// wheel 0 gets nothing.
		car.ApplyGas();
		Host.Step();
		for (int i = 0; i < 4; i++) Assert.Equal(600, Wheel(car, i).motorTorque);
		// Braking clears the motor torque, puts 50 on wheel 3 and moves the Rigidbody's centre of
		// mass to Center_of_Mass_Break.
		car.ApplyBrake();
		Host.Step();
		Assert.Equal(50, Wheel(car, 3).brakeTorque);
		Assert.Equal(0, Wheel(car, 3).motorTorque);
		Assert.Equal(0, Wheel(car, 0).motorTorque);
		Assert.Equal(car.Center_of_Mass_Break, car.GetComponent<Rigidbody>().centerOfMass);
		// EndBrake must come before reversing for wheel 0's brake torque to read 0; reversing
		// drives with -600 and puts the centre of mass back at zero.
		car.EndBrake();
		car.ApplyReverse();
		Host.Step();
		Assert.Equal(0, Wheel(car, 0).brakeTorque);
		Assert.Equal(-600, Wheel(car, 0).motorTorque);
		Assert.Equal(Vector3.zero, car.GetComponent<Rigidbody>().centerOfMass);
		car.EndReverse();
		Host.Step();
		Assert.Equal(0, Wheel(car, 2).motorTorque);

		car.ApplyGas();
		Host.Step();
		// Pause acts at once, with no step: 900 brake on wheel 1 and no motor torque.
		car.Pause(true);
		Assert.Equal(900, Wheel(car, 1).brakeTorque);
		Assert.Equal(0, Wheel(car, 0).motorTorque);
		// With the static game-over flag set, gas is ignored: after a step the brake stays at 900
		// and wheel 2 has no torque.
		GameController.isGameover = true;
		car.ApplyGas();
		Host.Step();
		Assert.Equal(900, Wheel(car, 1).brakeTorque);
		Assert.Equal(0, Wheel(car, 2).motorTorque);
		car.SoundStop();
		Assert.False(car.carIdle_audio.isPlaying);
	}

	[Fact]
	public void DrivingSteerDividerDefaultsAndTwoWheelDrive()
	{
		var car = BuildCar();
		Host.Step();
		// With no prefs set, the divider falls back to 13.5 and four-wheel drive stays off.
		Assert.Equal(13.5f, car.divider);
		Assert.False(car.isFourWheelDrive);
		car.ApplyGas();
		Host.Step();
		Assert.Equal(0, Wheel(car, 0).motorTorque);
		Assert.Equal(600, Wheel(car, 2).motorTorque);
	}

	[Fact]
	public void Steering()
	{
		// Both drag points lie 80 units from (120,120), so dragging from (120,200) to (200,120) is
		// a quarter turn around that point; it reads 0.45 and sets the front wheels' steerAngle to
		// 13.5.
		var wheel = Add<SteeringWheel>("SteeringWheel");
		var turner = Add<VehicleRotate>("Turner");
		turner.SW = wheel;
		turner.FrontWheels = new[] { Add<WheelCollider>("Front0"), Add<WheelCollider>("Front1") };
		Host.Mouse(new Vector3(120, 200), true);
		Host.Step();
		Host.Mouse(new Vector3(200, 120), true);
		Host.Step();
		Assert.Equal(0.45f, wheel.GetClampedValue(), 3);
		Assert.Equal(13.5f, turner.FrontWheels[1].steerAngle, 2);
		// After release the wheel springs back: 0.15 after 0.2 seconds, and steering is 0 after
		// 0.4.
		Host.Mouse(new Vector3(200, 120), false);
		Host.Seconds(0.2f);
		Assert.Equal(0.15f, wheel.GetClampedValue(), 2);
		Host.Seconds(0.2f);
		Assert.Equal(0, turner.FrontWheels[0].steerAngle);
	}

	[Fact]
	public void SteeringIgnoresDragsOutsideTheWheelAndStopsAtItsMaximum()
	{
		var wheel = Add<SteeringWheel>("SteeringWheel");
		// A drag that starts at (500,300) is outside the wheel, so moving it leaves the value at
		// 0.
		Host.Mouse(new Vector3(500, 300), true);
		Host.Step();
		Host.Mouse(new Vector3(520, 200), true);
		Host.Step();
		Assert.Equal(0, wheel.GetClampedValue());
		// Releasing ends the outside drag, so the sweep below starts as a fresh grab.
		Host.Mouse(new Vector3(120, 200), false);
		Host.Step();
		// The points go around a full circle of radius 80 about (120,120): four quarter turns at
		// 0.45 each would be 1.8, but the value stops at its maximum of 1.
		Vector3[] sweep = { new Vector3(120, 200), new Vector3(200, 120), new Vector3(120, 40), new Vector3(40, 120), new Vector3(120, 200) };
		foreach (var point in sweep)
		{
			Host.Mouse(point, true);
			Host.Step();
		}
		Assert.Equal(1, wheel.GetClampedValue());
	}

	[Fact]
	public void HandbrakeAndBrakeLights()
	{
		var car = BuildCar();
		var handbrake = Add<Handbrake>("Handbrake");
		handbrake.Handbrakes = new Texture2D(80, 80);
		// With Counter.IsCameraAnimated set before the first step, the 80x80 handbrake texture is
		// drawn at (670,240).
		Counter.IsCameraAnimated = true;
		Host.Step();
		Assert.Contains(GUI.drawn, d => d.texture == handbrake.Handbrakes && d.rect.x == 670 && d.rect.y == 240);

		// A touch at (700,210) that begins, held for two steps, puts 50 brake torque on wheel 0;
		// sending the same Touch again with phase Ended releases it.
		var press = new Touch { position = new Vector2(700, 210), phase = TouchPhase.Began };
		Host.Touches(press);
		Host.Step(2);
		Assert.Equal(50, Wheel(car, 0).brakeTorque);
		press.phase = TouchPhase.Ended;
		Host.Touches(press);
		Host.Step(2);
		Assert.Equal(0, Wheel(car, 0).brakeTorque);

		// Once the game is paused, the handbrake texture is no longer drawn.
		GameController.isPaused = true;
		Host.Step();
		Assert.DoesNotContain(GUI.drawn, d => d.texture == handbrake.Handbrakes);

		// Both back lights start inactive; BrakePress and BrakePressEnded switch both at once,
		// with no step needed.
		var lights = Add<LightController>("Lights");
		lights.BackLights = new[] { Make("Left", active: false), Make("Right", active: false) };
		lights.BrakePress();
		Assert.True(lights.BackLights[0].activeSelf && lights.BackLights[1].activeSelf);
		lights.BrakePressEnded();
		Assert.False(lights.BackLights[0].activeSelf || lights.BackLights[1].activeSelf);
	}

	[Fact]
	public void Traffic()
	{
		var car = Make("TrafficCar");
		car.AddComponent<Rigidbody>().mass = 1500;
		var traffic = car.AddComponent<TrafficCarController>();
		traffic.enginePower = 100;
		// With AreaforChangePAth 2, placing the car 1 unit from a waypoint is near enough to
		// advance; the waypoints sit at (0,0,30) and (30,0,30).
		traffic.AreaforChangePAth = 2;
		traffic.wheels = traffic.tyre = Wheels(car);
		traffic.target = new[] { Make("Waypoint0").transform, Make("Waypoint1").transform };
		traffic.target[0].position = new Vector3(0, 0, 30);
		traffic.target[1].position = new Vector3(30, 0, 30);
		// On a clear road with enginePower 100, the first step puts 60 motor torque on the wheels.
		Host.Step();
		Assert.Equal(60, traffic.wheels[0].GetComponent<WheelCollider>().motorTorque, 3);
		// An obstacle 5 units ahead stops the car: no motor torque and 750 brake on wheel 3.
		// Deactivating the obstacle brings back 60.
		var obstacle = Box("Obstacle", new Vector3(0, 0, 5));
		Host.Step();
		Assert.Equal(0, traffic.wheels[0].GetComponent<WheelCollider>().motorTorque);
		Assert.Equal(750, traffic.wheels[3].GetComponent<WheelCollider>().brakeTorque);
		obstacle.SetActive(false);
		Host.Step();
		Assert.Equal(60, traffic.wheels[3].GetComponent<WheelCollider>().motorTorque, 3);

		// One unit short of waypoint 0 moves the index to 1; one unit short of waypoint 1, the
		// last, wraps it back to 0.
		car.transform.position = new Vector3(0, 0, 29);
		Host.Step();
		Assert.Equal(1, traffic.waypoint);
		car.transform.position = new Vector3(29, 0, 30);
		Host.Step();
		Assert.Equal(0, traffic.waypoint);
		// Within three seconds the car turns to face waypoint 0 again, with a dot product above
		// 0.99.
		Host.Seconds(3);
		Assert.True(Vector3.Dot(car.transform.forward, (traffic.target[0].position - car.transform.position).normalized) > 0.99f);
	}

	[Fact]
	public void TrafficPathAndTyres()
	{
		// The three points are children of Path at (0,0,50), (50,0,0) and (0,0,-50). Facing +z
		// means heading for point 0, and facing +x means heading for point 1.
		var path = Make("Path");
		for (int i = 0; i < 3; i++)
		{
			var point = Make("Point" + i);
			point.transform.position = new Vector3(i == 1 ? 50 : 0, 0, i == 0 ? 50 : i == 2 ? -50 : 0);
			point.transform.parent = path.transform;
		}
		var walker = Box("Walker", Vector3.zero);
		var handler = walker.AddComponent<TrafficPathHandler>();
		handler.path = path;
		handler.waypoints = new Transform[3];
		handler.isForPrisoner = true;
		walker.AddComponent<TrafficLookForward>();
		var vehicle = walker.AddComponent<VehicleAi>();
		vehicle.tyres = new[] { Make("T0").transform, Make("T1").transform, Make("T2").transform, Make("T3").transform };
		Host.Seconds(2);
		Assert.True(walker.transform.forward.z > 0.99f);
		// Two seconds at 150 degrees per second is 300 degrees, 60 short of a full turn.
		Assert.Equal(60, Quaternion.Angle(Quaternion.identity, vehicle.tyres[3].localRotation), 0);

		// A trigger tagged "waypoint" at the walker's position moves it on from point 0 to point
		// 1, so it turns toward +x.
		var trigger = Box("Trigger", Vector3.zero, "waypoint");
		trigger.GetComponent<BoxCollider>().isTrigger = true;
		Host.Seconds(2);
		Assert.True(walker.transform.forward.x > 0.99f);
		// The trigger is retagged "LastWaypoint" and entered again by switching it off and on;
		// this sends the walker back toward point 0, facing +z.
		trigger.tag = "LastWaypoint";
		trigger.SetActive(false);
		Host.Step();
		trigger.SetActive(true);
		Host.Seconds(2);
		Assert.True(walker.transform.forward.z > 0.99f);

		// TyreRotate turns each tyre 80 degrees in one second.
		var spinner = Add<TyreRotate>("Spinner");
		spinner.Tyres = new[] { Make("S0"), Make("S1"), Make("S2"), Make("S3") };
		Host.Seconds(1);
		Assert.Equal(80, Quaternion.Angle(Quaternion.identity, spinner.Tyres[0].transform.localRotation), 0);
	}

	[Fact]
	public void ArmyJeepPath()
	{
		// With the waypoints 10 units ahead, the NavMeshAgent jeep covers 3.5 units in the first
		// second and sits exactly on them after four.
		var jeep = Make("Jeep");
		jeep.AddComponent<NavMeshAgent>();
		var controller = jeep.AddComponent<JeepController>();
		controller.JeepWayPoints = Make("Waypoints");
		controller.JeepWayPoints.transform.position = new Vector3(0, 0, 10);
		Host.Seconds(1);
		Assert.Equal(3.5f, jeep.transform.position.z, 1);
		Host.Seconds(3);
		Assert.Equal(controller.JeepWayPoints.transform.position, jeep.transform.position);
	}

	static figherController BuildFighter()
	{
		// The 1-unit ground box has its top at y 0. The fighter starts 1 unit above it, moves at
		// speed 2 and carries the inside camera as a child.
		Box("Ground", new Vector3(0, -0.5f, 0), size: 1);
		var fighter = Make("Fighter");
		fighter.transform.position = new Vector3(0, 1, 0);
		fighter.AddComponent<CharacterController>();
		var controller = fighter.AddComponent<figherController>();
		controller.speed = 2;
		controller.myjoystick = Add<Joystick>("Joystick");
		controller.InsideCamera = Make("InsideCamera").transform;
		controller.InsideCamera.parent = fighter.transform;
		return controller;
	}

	[Fact]
	public void FighterOnFoot()
	{
		var fighter = BuildFighter();
		// Holding the mouse at (100,160) gives joystick y 0.6 and moves the fighter 2 units along
		// z in one second at speed 2; it also moves the inside camera off its origin.
		Host.Mouse(new Vector3(100, 160), true);
		Host.Seconds(1);
		Assert.Equal(0.6f, fighter.myjoystick.position.y, 3);
		Assert.Equal(2, fighter.transform.position.z, 1);
		Assert.NotEqual(Vector3.zero, fighter.InsideCamera.localPosition);
		// At (100,195) the fighter covers 4 units in a second, from z 2 to 6. At (100,50) it goes
		// back 2, from 6 to 4.
		Host.Mouse(new Vector3(100, 195), true);
		Host.Seconds(1);
		Assert.Equal(6, fighter.transform.position.z, 0);
		Host.Mouse(new Vector3(100, 50), true);
		Host.Seconds(1);
		Assert.Equal(4, fighter.transform.position.z, 0);
		// Five steps with input at (50,100) leave the yaw at 0, while eleven steps at (195,100)
		// bring it to 20 degrees.
		Host.Mouse(new Vector3(50, 100), true);
		Host.Step(5);
		Assert.Equal(0, fighter.transform.eulerAngles.y, 1);
		Host.Mouse(new Vector3(195, 100), true);
		Host.Step(11);
		Assert.Equal(20, fighter.transform.eulerAngles.y, 1);
		// Releasing the mouse puts the joystick back at zero.
		Host.Mouse(new Vector3(195, 100), false);
		Host.Step();
		Assert.Equal(Vector2.zero, fighter.myjoystick.position);
	}

	[Fact]
	public void FighterBreaksFencesAndVents()
	{
		var fighter = BuildFighter();
		fighter.ventDoor = Make("VentDoor");
		fighter.woodDoor = Make("WoodDoor");
		fighter.smoke = Make("Smoke", active: false);
		// The fire's collider starts disabled, so the asserts can see the vent contact enable it.
		fighter.fire = Box("Fire", new Vector3(50, 0, 0));
		fighter.fire.GetComponent<BoxCollider>().enabled = false;
		fighter.pauseBtn = Make("Pause");
		// The fence sits just ahead of the fighter and the vent just behind, both triggers, so a
		// single step touches both.
		var fence = Box("Fence", new Vector3(0, 1, 0.5f), "fence");
		fence.GetComponent<BoxCollider>().isTrigger = true;
		fence.AddComponent<Rigidbody>().isKinematic = true;
		var vent = Box("Vent", new Vector3(0, 1, -0.5f), "vent");
		vent.GetComponent<BoxCollider>().isTrigger = true;
		Host.Step();
		// After contact the fence becomes a solid, non-kinematic body thrown at 40 along z. The
		// vent and the vent door disappear, smoke and fire come on, and a brokenDoor clone is
		// spawned.
		Assert.False(fence.GetComponent<BoxCollider>().isTrigger || fence.GetComponent<Rigidbody>().isKinematic);
		Assert.Equal(40, fence.GetComponent<Rigidbody>().velocity.z, 1);
		Assert.False(vent.activeSelf || fighter.ventDoor.activeSelf);
		Assert.True(fighter.smoke.activeSelf && fighter.fire.GetComponent<BoxCollider>().enabled);
		Assert.NotNull(GameObject.Find("brokenDoor(Clone)"));

		// A vent tagged "vent2" hides the wood door and spawns a woodenDoor clone, which is gone
		// after 2.1 seconds.
		var vent2 = Box("Vent2", new Vector3(0, 1, -0.5f), "vent2");
		vent2.GetComponent<BoxCollider>().isTrigger = true;
		Host.Step();
		Assert.False(fighter.woodDoor.activeSelf);
		Assert.NotNull(GameObject.Find("woodenDoor(Clone)"));
		Host.Seconds(2.1f);
		Assert.Null(GameObject.Find("woodenDoor(Clone)"));
		// The pause button is back after 2.1 seconds and hidden again within four more. By then
		// the fence is destroyed, which Unity's bool conversion of a destroyed object reports as
		// false.
		Assert.True(fighter.pauseBtn.activeSelf);
		Host.Seconds(4);
		Assert.False(fighter.pauseBtn.activeSelf);
		Assert.False(fence);
	}
}
