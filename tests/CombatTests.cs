using UnityEngine;
using UnityEngine.UI;
using StandIn;
using Xunit;

public class CombatTests : Scene
{
	[Fact]
	public void JeepGun()
	{
		var game = BuildGame("UiCamera");
		Host.Step();
		game.OkBtnClick();
		var gun = Add<ArmyJeepFire>("Gun");
		gun.spark = Make("Spark", active: false);
		gun.muzzleTransform = Make("Muzzle").transform;
		gun.muzzleTransform.position = new Vector3(0, 0, 1);
		gun.fireBtn = Add<Image>("FireButton").gameObject;
		gun.fireSprite = new Sprite();
		gun.firePressed = new Sprite();
		gun.fireSound = new AudioClip();
		Host.Step();
		// Expected timeline after the click: the bullet appears between 0.03 and 0.08 s, the spark
		// and pressed sprite end between 0.08 and 0.11 s, and the bullet is gone between 2.91 and
		// 3.21 s.
		gun.FireBtnClick();
		Assert.True(gun.spark.activeSelf);
		Assert.Same(gun.firePressed, gun.fireBtn.GetComponent<Image>().sprite);
		Assert.Contains(gun.fireSound, game.GetComponent<AudioSource>().oneShots);
		Host.Seconds(0.03f);
		Assert.Null(GameObject.Find("Bullet(Clone)"));
		Host.Seconds(0.05f);
		var bullet = GameObject.Find("Bullet(Clone)");
		Assert.Equal("bullet", bullet.tag);
		Assert.Equal(new Vector3(0, 0, 100), bullet.GetComponent<Rigidbody>().velocity);
		Assert.True(gun.spark.activeSelf);
		Assert.Same(gun.firePressed, gun.fireBtn.GetComponent<Image>().sprite);
		Host.Seconds(0.03f);
		Assert.False(gun.spark.activeSelf);
		Assert.Same(gun.fireSprite, gun.fireBtn.GetComponent<Image>().sprite);
		Host.Seconds(2.8f);
		Assert.True(bullet);
		Host.Seconds(0.3f);
		Assert.False(bullet);
	}

	[Fact]
	public void JeepGunCrosshairOnlyWithAnEnemyInRange()
	{
		var range = Box("Range", Vector3.zero, size: 10);
		range.GetComponent<BoxCollider>().isTrigger = true;
		range.AddComponent<DetectInRange>();
		var sight = Add<DrawCrossHair>("Sight");
		sight.crosshair = new Texture2D(100, 100);
		DetectInRange.isinRange = false;
		Host.Step();
		Assert.Empty(GUI.drawn);
		// The enemy at z = 4 sits inside the trigger box of the range, so after the step the
		// crosshair is expected to be drawn with its corner at (350, 190).
		var enemy = Box("Enemy", new Vector3(0, 0, 4), "enemy");
		Host.Step();
		Assert.Contains(GUI.drawn, d => d.texture == sight.crosshair && d.rect.x == 350 && d.rect.y == 190);
		GameController.isPaused = true;
		Host.Step();
		Assert.Empty(GUI.drawn);
		GameController.isPaused = false;
		// Moving the enemy out of the box ends the overlap, and the step's trigger Exit is
		// expected to clear isinRange.
		enemy.transform.position = new Vector3(0, 0, 20);
		Host.Step();
		Assert.False(DetectInRange.isinRange);
		Assert.Empty(GUI.drawn);
	}

	[Fact]
	public void EnemyTurretAndHealth()
	{
		var game = BuildGame("UiCamera");
		Host.Step();
		game.OkBtnClick();
		var turret = Add<HitInRange>("Turret");
		turret.muzzleTransform = turret.transform;
		var tank = Box("Tank", new Vector3(30, 0, 0), "armytank", 4);
		tank.AddComponent<Rigidbody>();
		var health = tank.AddComponent<EnemyHealth>();
		health.range_script = turret;
		health.fire = Make("Fire", active: false);
		var neighbour = Box("Neighbour", new Vector3(30, 0, 10));
		neighbour.AddComponent<Rigidbody>();
		// Two steps let the turret at the origin turn to face the tank on the +x axis.
		Host.Step(2);
		Assert.True(turret.transform.forward.x > 0.99f);
		Host.Seconds(5.5f);
		Assert.False(health.fire.activeSelf || health.destroyed);
		Host.Seconds(0.6f);
		Assert.True(health.fire.activeSelf && health.destroyed);
		Assert.False(turret.enabled);
		Assert.True(tank.GetComponent<Rigidbody>().velocity.y > 0);
		// The explosion is expected to throw the tank upward and the neighbour, 10 units along z,
		// away along +z.
		Assert.True(neighbour.GetComponent<Rigidbody>().velocity.z > 0);
		Assert.Equal("armytank", tank.tag);
		Host.Seconds(2);
		Assert.Equal("Untagged", tank.tag);

		var second = Box("SecondTank", new Vector3(-30, 0, 0));
		second.AddComponent<Rigidbody>();
		var both = second.AddComponent<EnemyHealth>();
		both.range_script = turret;
		both.fire = Make("SecondFire", active: false);
		// Thirteen direct hits, with no time passing, are enough to set the second tank on fire by
		// the next step.
		for (int i = 0; i < 13; i++) both.DamageHealth();
		Host.Step();
		Assert.True(both.fire.activeSelf);
	}

	[Fact]
	public void DrumBurnsAfterThreeHitsAndTurretAimsAtTheLiveEnemy()
	{
		var drum = Box("Drum", Vector3.zero).AddComponent<DrumHealth>();
		drum.fire = Make("Fire", active: false);
		for (int i = 0; i < 3; i++)
		{
			Assert.False(drum.fire.activeSelf);
			var shot = Box("Shot", new Vector3(0, 0, 0.5f), "bullet");
			Host.Step();
			// Deactivating each shot ends its contact without an Exit, so the next shot raises a
			// fresh Enter and counts as a separate hit.
			shot.SetActive(false);
		}
		Host.Step();
		Assert.True(drum.fire.activeSelf);

		var look = Add<TargetLook>("Turret");
		var near = Box("Near", new Vector3(0, 0, -40)).AddComponent<EnemyHealth>();
		var far = Box("Far", new Vector3(100, 0, 0)).AddComponent<EnemyHealth>();
		look.AllEnemies = new[] { far.gameObject };
		Host.Step();
		look.AllEnemies = new[] { near.gameObject, far.gameObject };
		Host.Step();
		// The turret is expected to face the nearer enemy at z = -40 rather than the one 100 units
		// away.
		Assert.True(look.transform.forward.z < -0.99f);
		near.destroyed = true;
		Host.Step();
		// With the near enemy destroyed, the turret goes back to its identity rotation instead of
		// turning to the far one, and no error is logged.
		Assert.Equal(Quaternion.identity, look.transform.localRotation);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void FireFighting()
	{
		var game = BuildGame("UiCamera");
		game.tag = "Uicamera";
		Host.Step();
		game.OkBtnClick();
		var fire = Box("Fire", Vector3.zero, "Fire");
		var settings = fire.AddComponent<ParticleSettings>();
		settings.Pe = new[] { fire.AddComponent<ParticleEmitter>(), Make("Flames").AddComponent<ParticleEmitter>() };
		foreach (var emitter in settings.Pe) emitter.maxSize = emitter.minSize = 0.27f;
		settings.water = Make("Water");
		settings.waterBtn = Make("WaterButton");
		var hose = Add<WaterManager>("Hose");
		Host.Step();
		for (int i = 0; i < 29; i++) hose.SendMessage("OnParticleCollision", fire);
		Host.Step();
		// After 29 hits, 0.009 of the 0.27 size is expected to remain, one thirtieth of it, and
		// the 30th hit ends the game.
		Assert.Equal(0.009f, settings.Pe[1].maxSize, 5);
		Assert.False(GameController.isGameover);
		hose.SendMessage("OnParticleCollision", fire);
		Host.Step();
		Assert.True(GameController.isGameover);
		Assert.False(settings.water.activeSelf || settings.waterBtn.activeSelf);
		Host.Seconds(1.6f);
		Assert.Equal(1000, PlayerPrefs.GetInt("Score"));
	}
}
