/*
 * Checks scene-dressing scripts by placing them and their targets with the Scene helpers, moving
 * time on and reading back transforms, active flags, gizmo lines and screen settings. The scripts
 * cover objects that face targets or spin, blinking and distance-shown objects, path points,
 * multiresolution scaling and a pressable button.
 */
using UnityEngine;
using StandIn;
using Xunit;

public class DressingTests : Scene
{
	/// <summary>
	/// Degrees between the local rotation and no rotation, so spins are measured from the start and
	/// never read more than 180.
	/// </summary>
	static float Angle(Transform t) => Quaternion.Angle(Quaternion.identity, t.localRotation);

	[Fact]
	public void SceneDressingMotion()
	{
		var target = Make("Target").transform;
		target.position = new Vector3(10, 0, 0);
		var arrow = Add<Arrow>("Arrow");
		arrow.arrow = target;
		var pointer = Add<direction>("Pointer");
		pointer.point = target;
		var watcher = Add<PlaneAimation>("Watcher");
		watcher.AirPlane = Make("AirPlane");
		watcher.AirPlane.transform.position = new Vector3(0, 0, -10);
		var radar = Add<RadarWave>("Radar");
		var roller = Add<RotateRoller>("Roller");
		var fan = Add<FanRotate>("Fan");
		Host.Seconds(0.5f);
		Assert.True(arrow.transform.forward.x > 0.99f && pointer.transform.forward.x > 0.99f);
		Assert.True(watcher.transform.forward.z < -0.99f);
		Assert.Equal(30, Angle(radar.transform), 1);
		Assert.Equal(62.5f, Angle(roller.transform), 1);
		float turned = Angle(fan.transform);
		Host.Step();
		// The fan's turn over one step is expected to equal 5 × Time.fixedTime, so its speed grows
		// with elapsed time.
		Assert.Equal(Time.fixedTime * 5, Angle(fan.transform) - turned, 1);
		// Switching the pointer to the airplane at z = -10 turns it to face -z, while the arrow
		// keeps following the target moved up to +y.
		pointer.changeArrow(watcher.AirPlane.transform);
		target.position = new Vector3(0, 10, 0);
		Host.Step();
		Assert.True(pointer.transform.forward.z < -0.99f);
		Assert.True(arrow.transform.forward.y > 0.99f);
	}

	[Fact]
	public void SceneDressingState()
	{
		var blinker = Add<Lights>("Blinker");
		blinker.light = Make("Light");
		blinker.DipperDelay = 0.5f;
		var reverse = Add<Camera>("Camera").gameObject.AddComponent<LightEnabled>();
		reverse.reverseLight = new[] { Add<Light>("Reverse") };
		var path = Add<CustomPath>("Path");
		path.pathObject = Make("PathObject");
		var points = new Transform[3];
		for (int i = 0; i < 3; i++)
		{
			points[i] = Make("Point" + i).transform;
			points[i].position = new Vector3(i, 0, 2 * i);
			points[i].parent = path.pathObject.transform;
		}
		var bar = Add<distanceActivateBar>("Loader");
		bar.heap = Make("Heap").transform;
		// With the heap 20 units out the bars stay hidden; at 10 units they show after the next
		// step.
		bar.heap.position = new Vector3(0, 0, 20);
		bar.Bars = Make("Bars");
		Host.Step();
		Assert.Equal(new Vector3(2, 0, 4), path.paths[2]);
		Assert.False(bar.Bars.activeSelf);
		Assert.False(reverse.reverseLight[0].enabled);
		Assert.True(blinker.light.activeSelf);
		// With DipperDelay 0.5 the light is on at first, off by 0.6 s and on again by 1.1 s.
		Host.Seconds(0.6f);
		Assert.False(blinker.light.activeSelf);
		Host.Seconds(0.5f);
		Assert.True(blinker.light.activeSelf);
		bar.heap.position = new Vector3(0, 0, 10);
		Host.Step();
		Assert.True(bar.Bars.activeSelf);
		Host.Seconds(6);
		reverse.reverseLight[0].enabled = true;
		Host.Step();
		// The reverse light is off after the first step, but one enabled later by hand stays on.
		Assert.True(reverse.reverseLight[0].enabled);

		var ways = Add<ShowWayPoints>("Ways");
		ways.points = points;
		ways.SendMessage("OnDrawGizmos");
		// Both gizmo drawers join consecutive points, giving two segments for three points and
		// none back to the start.
		Assert.Equal(new[] { (points[0].position, points[1].position), (points[1].position, points[2].position) }, Gizmos.lines);
		Gizmos.lines.Clear();
		path.pathObject.AddComponent<PathShow>().SendMessage("OnDrawGizmos");
		Assert.Equal(new[] { (points[0].position, points[1].position), (points[1].position, points[2].position) }, Gizmos.lines);
	}

	[Fact]
	public void SceneDressingMultiresolution()
	{
		Host.ScreenSize(1600, 800);
		Add<Camera>("Camera", "MainCamera");
		var sprite = Add<SpriteRenderer>("Sprite").gameObject.AddComponent<MultiresolutionObject>();
		sprite.transform.localPosition = new Vector3(2, 1, 0);
		var background = Make("Background", "bg1").AddComponent<GUITexture>();
		Add<CarSelectionSceneMultiresolution>("Selection");
		Host.Step();
		// At 1600 × 800 the sprite is expected scaled to 1.2, its x position scaled the same way,
		// 2 × 1.2 = 2.4, while y stays 1.
		Assert.Equal(1.2f, sprite.transform.localScale.x, 3);
		Assert.Equal(2.4f, sprite.transform.localPosition.x, 3);
		Assert.Equal(1, sprite.transform.localPosition.y);
		Assert.Equal(new Rect(-800, -400, 1600, 800), background.pixelInset);
		Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
	}

	DialogButton BuildButton()
	{
		Add<Camera>("HudCamera", "HUDCamera");
		var button = Make("Button");
		button.transform.position = new Vector3(1.5f, 0, 10);
		button.AddComponent<BoxCollider>();
		button.AddComponent<SpriteRenderer>();
		var dialogButton = button.AddComponent<DialogButton>();
		dialogButton.hasTexture = true;
		dialogButton.texture1 = new Sprite();
		dialogButton.texture2 = new Sprite();
		Host.Step();
		return dialogButton;
	}

	[Fact]
	public void PressButtons()
	{
		// On the HUD camera the button is expected at scale 1.111, and its x of 1.5 scaled by the
		// same factor gives 1.667.
		var button = BuildButton();
		Assert.Equal(1.111f, button.transform.localScale.x, 3);
		Assert.Equal(1.667f, button.transform.localPosition.x, 3);
		int clicks = 0;
		button.TouchDown_Click_Event += go => clicks++;
		Vector3 onButton = button.cam.WorldToScreenPoint(button.transform.position);
		Host.Mouse(onButton, true);
		Host.Seconds(0.5f);
		// Holding the press shrinks the button by 0.5, to 0.611, and shows the pressed sprite.
		Assert.Equal(0.611f, button.transform.localScale.x, 3);
		Assert.Same(button.texture2, button.GetComponent<SpriteRenderer>().sprite);
		Host.Mouse(onButton, false);
		Host.Seconds(0.5f);
		Assert.Equal(1, clicks);
		Assert.Equal(1.111f, button.transform.localScale.x, 3);
		Assert.Same(button.texture1, button.GetComponent<SpriteRenderer>().sprite);

		Host.Mouse(onButton, true);
		Host.Step();
		// A release away from the button after a press on it raises no click.
		Host.Mouse(new Vector3(50, 50), false);
		Host.Step();
		Assert.Equal(1, clicks);
	}
}
