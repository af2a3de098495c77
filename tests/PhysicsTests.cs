/*
 * Builds small scenes with SceneTest's helpers, wires components through their public fields and
 * steps frames to check enemy fire, rocket and traffic hits on the truck, and what the truck and
 * the enemy car see ahead. Damage is read from the bar's x scale, and failure from levelState and
 * the loaded scene.
 */
using UnityEngine;
using Xunit;

/// <summary>Enemy fire, rocket and traffic hits, looking ahead.</summary>
public class PhysicsTests : SceneTest
{
	/// <summary>Counts the rocket clones as they are switched on and off.</summary>
	class Tally : MonoBehaviour
	{
		/// <summary>
		/// Static, so every clone adds to one shared count; the test zeroes both before it starts.
		/// </summary>
		public static int made, alive;
		void OnEnable() { made++; alive++; }
		void OnDisable() => alive--;
	}

	[Fact]
	public void EnemyCarFiresAtTheTrolleyAndTurnsItsWheelsWhileItIsNear()
	{
		Tally.made = Tally.alive = 0;
		var rocket = Make("Rocket", active: false);
		rocket.AddComponent<RocketScript>().enabled = false;
		rocket.AddComponent<Tally>();
		var fire = Make("FireInitializer").AddComponent<RayCast>();
		fire.Rocket = rocket;
		var car = Box("Car", new Vector3(0f, 0f, 0f), trigger: true).AddComponent<Car_Distances>();
		car.FireInitializer = fire.gameObject;
		car.Wheels = Make("Wheels");
		var wheel = Make("Wheel", car.Wheels.transform).AddComponent<Animation>();
		Make("Body", car.transform);
		Box("Stone", new Vector3(0f, 0f, 0.5f));
		var trolley = Box("Trolley", new Vector3(0f, 0f, 10f), "trali");

		// Started at 0.25 s, firing every 0.5 s from 0.75 s, each clone gone 0.7 s later.
		Frames(8);
		// At 2 s the clones from 0.75 s and 1.25 s are past their 0.7 s, which leaves only the
		// 1.75 s clone alive.
		Assert.Equal(3, Tally.made);
		Assert.Equal(1, Tally.alive);
		Assert.False(wheel.isPlaying);

		// At z 0.5 the trolley's box overlaps the car's trigger box, which counts as entering.
		trolley.transform.position = new Vector3(0f, 0f, 0.5f);
		Frames(5);
		// Entering restarts the firing, still one clone a half second: at 2.75 s and 3.25 s.
		Assert.Equal(5, Tally.made);
		Assert.True(wheel.isPlaying);

		trolley.transform.position = new Vector3(0f, 0f, 10f);
		// Out of reach again, no clone appears in the next 2 s, and the 3.25 s clone expires by
		// 3.95 s.
		Frames(8);
		Assert.Equal(5, Tally.made);
		Assert.Equal(0, Tally.alive);
		Assert.False(wheel.isPlaying);
	}

	[Fact]
	public void RocketsFlyIntoTheTruckAndTheTenthHitFailsTheLevel()
	{
		var truck = Box("Truck", new Vector3(0f, 0f, 6f), "vehicle");
		truck.GetComponent<BoxCollider>().size = new Vector3(2f, 2f, 2f);
		var rocket = Box("Rocket", new Vector3(0f, 0f, 0f), trigger: true);
		var script = rocket.AddComponent<RocketScript>();
		script.enabled = false;
		script.Bar = Make("Bar");
		script.Explosionfires = Make("Explosionfires");
		rocket.SetActive(false);
		var fire = Make("FireInitializer").AddComponent<RayCast>();
		fire.Rocket = rocket;
		// Disabled so that only the explicit RocketClones calls spawn rockets.
		fire.enabled = false;

		for (int hit = 1; hit <= 10; hit++)
		{
			Assert.Null(Application.loadedLevelName);
			fire.RocketClones();
			// One 0.1 s frame moves the clone to z 2, so it travels 20 units a second; three more
			// frames would carry it past the truck's near face at 5, so the clone is expected to
			// be gone.
			Frames(1, 0.1f);
			Assert.Equal(2f, GameObject.Find("Rocket(Clone)").transform.position.z);
			Frames(3, 0.1f);
			Assert.Null(GameObject.Find("Rocket(Clone)"));
			// Each hit takes 0.1 off the bar, leaving 0.9 after the first and 0 after the tenth,
			// the hit that fails the level.
			Assert.Equal(1f - 0.1f * hit, script.Bar.transform.localScale.x, 4);
		}
		Assert.Equal(6f, GameObject.Find("Explosionfires(Clone)").transform.position.z);
		Assert.Equal("falied", PlayerPrefs.GetString("levelState"));
		Assert.Equal("GameOver", Application.loadedLevelName);
	}

	[Fact]
	public void TrafficHitsTakeTheBarDownAndTheTenthFailsTheLevel()
	{
		var truck = Box("Truck", new Vector3(0f, 0f, 0f), "vehicle");
		truck.AddComponent<Rigidbody>();
		var bar = Make("Bar");
		truck.AddComponent<TrafficCollision>().Bar = bar;
		// An untagged box touching the truck must leave the bar at 1, so only traffic contact
		// counts.
		var wall = Box("Wall", new Vector3(0f, 0f, 0.5f));
		Frames(2);
		Assert.Equal(1f, bar.transform.localScale.x);

		wall.SetActive(false);
		var car = Box("Car", new Vector3(5f, 0f, 0f), "traffic");
		for (int hit = 1; hit <= 10; hit++)
		{
			Assert.Null(Application.loadedLevelName);
			// Moving in to touch and back out to x 5 on each pass makes every loop a fresh hit.
			car.transform.position = new Vector3(0.5f, 0f, 0f);
			Frames(2);
			Assert.Equal(1f - 0.1f * hit, bar.transform.localScale.x, 4);
			car.transform.position = new Vector3(5f, 0f, 0f);
			Frames(1);
		}
		Assert.Equal("falied", PlayerPrefs.GetString("levelState"));
		Assert.Equal("GameOver", Application.loadedLevelName);
	}

	[Fact]
	public void EnemyCarSeesTheTrolleyOnlyWhenItIsFirstWithinTen()
	{
		var car = Make("Car").AddComponent<RayCast>();
		var trolley = Box("Trolley", new Vector3(0f, 0f, 5f), "trali");
		Assert.True(car.CheckRaycasting());
		trolley.transform.position = new Vector3(0f, 0f, 15f);
		Assert.False(car.CheckRaycasting());
		trolley.transform.position = new Vector3(0f, 0f, 5f);
		// The stone at 2 is hit before the trolley, so the car no longer sees it.
		Box("Stone", new Vector3(0f, 0f, 2f));
		Assert.False(car.CheckRaycasting());
	}

	[Fact]
	public void TruckSeeingAnObjectivePointPausesThePlayerForFourSeconds()
	{
		var player = Make("Player");
		var animator = player.AddComponent<Animator>();
		var bike = player.AddComponent<BikeAnimation>();
		var truck = Box("Truck", new Vector3(0f, 0f, 0f), "vehicle").AddComponent<TrafficCollision>();
		Assert.False(truck.CheckRaycasting());
		Assert.True(animator.enabled && bike.enabled && bike.ikActive);

		Box("Objective", new Vector3(0f, 0f, 10f), "ObjectivePoint");
		Assert.True(truck.CheckRaycasting());
		Assert.False(animator.enabled || bike.enabled || bike.ikActive);
		// Fifteen 0.25 s frames make 3.75 s, still inside the four-second pause; the sixteenth
		// reaches 4 s and restores all three.
		Frames(15);
		Assert.False(animator.enabled);
		Frames(1);
		Assert.True(animator.enabled && bike.enabled && bike.ikActive);
	}
}
