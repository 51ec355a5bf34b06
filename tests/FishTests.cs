/*
 * Assembles a fish with a Rigidbody, an Animator and a FishSimulator, the simulator holding a
 * MouthJoint child and an attack button. The tests then check swimming, turning, starvation,
 * eating, attacking and the gravity switch at the water surface. Input arrives three ways: pressed
 * keys, the simulator's button methods, and messages sent to its GameObject. The last test covers
 * ForceTest on a bare Rigidbody.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The fish, built as its prefab is, and ForceTest.
/// </summary>
public class FishTests : SceneTest
{
	/// <summary>
	/// The fish is wired before its first 0.02 s frame runs, so every test starts one frame after
	/// setup.
	/// </summary>
	static FishSimulator Fish()
	{
		GameObject fish = Make("Fish");
		fish.AddComponent<Rigidbody>();
		fish.AddComponent<Animator>();
		FishSimulator simulator = fish.AddComponent<FishSimulator>();
		simulator.MouthJoint = Make("MouthJoint", fish);
		simulator.ManualAttackButton = Make("AttackButton");
		Engine.Step(0.02f);
		return simulator;
	}

	[Fact]
	public void ForwardRampsTheSpeedUpToItsMaximumAndBoostMultipliesIt()
	{
		FishSimulator fish = Fish();
		Rigidbody body = fish.GetComponent<Rigidbody>();
		Engine.PressKey(KeyCode.UpArrow);
		Steps(0.5f);
		Engine.ReleaseKey(KeyCode.UpArrow);
		Engine.Step(0.02f);
		// Holding UpArrow for 0.5 s, then one frame after release, leaves x velocity at 2.4. A
		// further 0.5 s brings the fish to a full stop.
		Assert.Equal(2.4f, body.velocity.x, 3);
		Steps(0.5f);
		Assert.Equal(0, body.velocity.magnitude);

		fish.ForwardButtonDown();
		fish.ToggleBoost();
		Steps(1.2f);
		fish.ForwardButtonUp();
		Engine.Step(0.02f);
		// Boost with forward held for 1.2 s reaches (SwimMaxVelocity - 0.1) * BoostMaxValue, so
		// the ramp tops out 0.1 below the maximum.
		Assert.Equal((fish.SwimMaxVelocity - 0.1f) * fish.BoostMaxValue, body.velocity.x, 3);
	}

	[Fact]
	public void AHeldTurnKeyTurnsTheFishAndAReleasedOneStopsItThenItSwimsAlongItsRightAxis()
	{
		FishSimulator fish = Fish();
		Engine.PressKey(KeyCode.D);
		Steps(0.2f);
		Engine.ReleaseKey(KeyCode.D);
		Engine.PressKey(KeyCode.W);
		Steps(0.2f);
		Engine.ReleaseKey(KeyCode.W);
		Steps(0.2f);
		// Holding D and W for 0.2 s each gives 10 degrees of yaw and 10 of roll, which is 50
		// degrees a second. The final 0.2 s with no key held adds nothing.
		Assert.Equal(10, fish.transform.eulerAngles.y, 2);
		Assert.Equal(10, fish.transform.eulerAngles.z, 2);

		Vector3 start = fish.transform.position;
		fish.ForwardButtonDown();
		Engine.Step(0.02f);
		Vector3 moved = fish.transform.position - start;
		Vector3 right = fish.transform.right;
		// The fish swims along transform.right. Each axis of the normalised one-frame move is
		// compared with that axis to three places.
		Assert.Equal(right.x, moved.x / moved.magnitude, 3);
		Assert.Equal(right.y, moved.y / moved.magnitude, 3);
		Assert.Equal(right.z, moved.z / moved.magnitude, 3);
	}

	[Fact]
	public void HealthStarvesEverySecond()
	{
		FishSimulator fish = Fish();
		float health = fish.CurrentHealth;
		Steps(2);
		// Health falls by HealthStarvingSpeed once a second, so two seconds cost twice that.
		Assert.Equal(health - 2 * fish.HealthStarvingSpeed, fish.CurrentHealth, 3);
	}

	[Fact]
	public void EatingHealsAndHoldsOnePreyAtTheMouthUntilItIsDestroyed()
	{
		FishSimulator fish = Fish();
		GameObject prey = Make("Prey");
		prey.transform.localScale = new Vector3(2, 2, 2);
		GameObject another = Make("AnotherPrey");
		fish.CurrentHealth = 50;

		fish.EatPrey(prey);
		// Eating adds 10 health, parents the prey to MouthJoint, scales it to 0.8 (2 becomes 1.6)
		// and hides the attack button. While a prey is held, another EatPrey changes nothing.
		Assert.Equal(60, fish.CurrentHealth);
		Assert.Same(fish.MouthJoint.transform, prey.transform.parent);
		Assert.Equal(new Vector3(1.6f, 1.6f, 1.6f), prey.transform.localScale);
		Assert.False(fish.ManualAttackButton.activeSelf);
		fish.EatPrey(another);
		Assert.Null(another.transform.parent);
		Assert.Equal(60, fish.CurrentHealth);

		// The held prey is destroyed between 1.9 s and 2.1 s; a destroyed Unity object converts to
		// false, which is what Assert.True/False(prey) test.
		Steps(1.9f);
		Assert.True(prey);
		Steps(0.2f);
		Assert.False(prey);
		fish.CurrentHealth = 95;
		fish.EatPrey(another);
		// 95 plus 10 is held at MaxHealth.
		Assert.Equal(fish.MaxHealth, fish.CurrentHealth);
	}

	[Fact]
	public void TheAttackButtonAttacksForASecondAndIgnoresAPressDuringIt()
	{
		FishSimulator fish = Fish();
		Animator animator = fish.GetComponent<Animator>();
		// Attack stays on for 1 s from the first press. The press at 0.5 s does not extend it, so
		// Attack is off by 1.1 s.
		fish.ManualAttackButtonPressed();
		Assert.True(animator.GetBool("Attack"));
		Steps(0.5f);
		fish.ManualAttackButtonPressed();
		Steps(0.6f);
		Assert.False(animator.GetBool("Attack"));
	}

	[Fact]
	public void TheFishDivesPitchedDownWithForwardHeldAndTheUpperColliderBringsItUp()
	{
		// The top-collision message turns gravity on with S alone and off once forward is also
		// held. The up-collision message followed by top-not-colliding turns it back on.
		FishSimulator fish = Fish();
		Rigidbody body = fish.GetComponent<Rigidbody>();
		Engine.PressKey(KeyCode.S);
		Engine.Step(0.02f);
		fish.gameObject.SendMessage("TestPlayerStateOnWaterTopCollission");
		Assert.True(body.useGravity);

		fish.ForwardButtonDown();
		Engine.Step(0.02f);
		fish.gameObject.SendMessage("TestPlayerStateOnWaterTopCollission");
		Assert.False(body.useGravity);

		fish.gameObject.SendMessage("TestPlayerStateOnWaterUpCollission");
		fish.gameObject.SendMessage("TestPlayerStateOnWaterTopNotColliding");
		Assert.True(body.useGravity);
	}

	[Fact]
	public void ForceTestPushesAlongItsRightAxisAndYawsRotateValueDegreesASecond()
	{
		GameObject body = Make("ForceTest");
		Rigidbody rigidbody = body.AddComponent<Rigidbody>();
		body.AddComponent<ForceTest>().RotateValue = 90;
		Engine.Step(0.02f);
		// One frame gives x velocity 100 * 0.02 = 2 and nothing on z. After 1 s in total the yaw
		// has reached RotateValue, 90 degrees, checked to one place.
		Assert.Equal(100 * 0.02f, rigidbody.velocity.x, 3);
		Assert.Equal(0, rigidbody.velocity.z, 3);
		Steps(0.98f);
		Assert.Equal(90, body.transform.eulerAngles.y, 1);
	}
}
