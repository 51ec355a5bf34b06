/*
 * Wires one trigger script at a time to newly made objects. SceneTest.Touch or SendMessage then
 * delivers OnTriggerEnter, OnTriggerExit or OnCollisionEnter. The tests check active flags, menus
 * and the timed changes that follow. Player gives a collider tagged MyPlayer and Stranger an
 * untagged one. Stranger shows which scripts ignore other objects and which react to any collider.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;
using Xunit;

/// <summary>
/// The password gate, broken camera, guard's password field, destinations, hazards and gate, with
/// triggers and collisions delivered as the physics engine would.
/// </summary>
public class TriggerTests : SceneTest
{
	/// <summary>
	/// The gate's field and button are created active, so the tests see that the script hides them
	/// itself.
	/// </summary>
	static LevelTwoManager PasswordGate()
	{
		LevelTwoManager gate = Make("PasswordGate").AddComponent<LevelTwoManager>();
		gate.mainInputField = Make("PasswordField");
		gate.mainInputField.AddComponent<InputField>();
		gate.enterButton = Make("EnterButton");
		return gate;
	}

	[Fact]
	public void ThePlayerAtThePasswordGateCompletesTheLevelWithTheRightEntry()
	{
		GameManager gameManager = LevelScene.MakeGameManager();
		GameObject player = Player();
		LevelTwoManager gate = PasswordGate();
		Engine.Step(0.02f);
		// An untagged collider leaves both hidden.
		Touch(gate.gameObject, "OnTriggerEnter", Stranger());
		Assert.False(gate.mainInputField.activeSelf || gate.enterButton.activeSelf);

		Touch(gate.gameObject, "OnTriggerEnter", player);
		Assert.True(gate.mainInputField.activeSelf && gate.enterButton.activeSelf);
		gate.mainInputField.GetComponent<InputField>().text = "02807";
		// The entry "02807" opens the complete menu, leaves the failed menu shut and hides the
		// field and button.
		gate.GetPasswordHere();
		Assert.True(gameManager.levelCompleteMenu.activeSelf);
		Assert.False(gameManager.levelFailedMenu.activeSelf);
		Assert.False(gate.mainInputField.activeSelf || gate.enterButton.activeSelf);
	}

	/// <summary>
	/// A different digit order and an empty entry both fail the level, and the field and button are
	/// hidden as well.
	/// </summary>
	[Theory]
	[InlineData("20807")]
	[InlineData("")]
	public void AnyOtherEntryFailsTheLevel(string entry)
	{
		GameManager gameManager = LevelScene.MakeGameManager();
		LevelTwoManager gate = PasswordGate();
		Engine.Step(0.02f);
		Touch(gate.gameObject, "OnTriggerEnter", Player());
		gate.mainInputField.GetComponent<InputField>().text = entry;
		gate.GetPasswordHere();
		Assert.True(gameManager.levelFailedMenu.activeSelf);
		Assert.False(gameManager.levelCompleteMenu.activeSelf);
		Assert.False(gate.mainInputField.activeSelf || gate.enterButton.activeSelf);
	}

	[Fact]
	public void ALeftPunchBreaksTheCameraThenShowsThePasswordHint()
	{
		GameObject player = Player();
		player.AddComponent<Animator>();
		ThirdPersonCharacter character = player.AddComponent<ThirdPersonCharacter>();
		CamDisable camera = Make("Camera").AddComponent<CamDisable>();
		camera.camBroken = Make("CamBroken");
		camera.passwordHint = Make("PasswordHint");
		Engine.Step(0.02f);

		// Entering without a punch shows nothing, even after 2 s.
		Touch(camera.gameObject, "OnTriggerEnter", player);
		Steps(2);
		Assert.False(camera.camBroken.activeSelf || camera.passwordHint.activeSelf);

		// After Punching, entering shows camBroken at once. Within 1.6 s it gives way to
		// passwordHint, which is gone 1.5 s later.
		character.Punching();
		Touch(camera.gameObject, "OnTriggerEnter", player);
		Assert.True(camera.camBroken.activeSelf);
		Steps(1.6f);
		Assert.False(camera.camBroken.activeSelf);
		Assert.True(camera.passwordHint.activeSelf);
		Steps(1.5f);
		Assert.False(camera.passwordHint.activeSelf);
	}

	[Fact]
	public void TheGuardsPasswordFieldShowsItsButtonWhileThePlayerIsNearAndTakesFocus()
	{
		GameObject player = Player();
		DiasbleCam guard = Make("Guard").AddComponent<DiasbleCam>();
		guard.passwordButton = Make("PasswordButton");
		guard.mainInputField = Make("PasswordField").AddComponent<InputField>();
		Engine.Step(0.02f);
		Assert.False(guard.passwordButton.activeSelf);

		// Entering shows the button and sets the field to its prompt text. Leaving hides the
		// button but keeps what was typed.
		Touch(guard.gameObject, "OnTriggerEnter", player);
		Assert.True(guard.passwordButton.activeSelf);
		Assert.Equal("Enter Text Here...", guard.mainInputField.text);
		guard.mainInputField.text = "1234";
		Touch(guard.gameObject, "OnTriggerExit", player);
		Assert.False(guard.passwordButton.activeSelf);
		Assert.Equal("1234", guard.mainInputField.text);

		Assert.False(guard.mainInputField.isFocused);
		// passWordGet gives the field focus.
		guard.passWordGet();
		Assert.True(guard.mainInputField.isFocused);
	}

	/// <summary>
	/// The player's child 8, then 6, then 0, as its prefab has it.
	/// </summary>
	static GameObject NestedChild(GameObject player, bool active)
	{
		GameObject child = null;
		// Nine children make the last one index 8, and seven grandchildren under it make the last
		// index 6. Marker is then that grandchild's child 0.
		for (int i = 0; i < 9; i++)
		{
			child = Make("Child" + i, player);
		}
		GameObject grandchild = null;
		for (int i = 0; i < 7; i++)
		{
			grandchild = Make("Grandchild" + i, child);
		}
		return Make("Marker", grandchild, active);
	}

	[Fact]
	public void ReachingTheDestinationShowsTheSplashThenCompletesTheLevel()
	{
		GameManager gameManager = LevelScene.MakeGameManager();
		GameObject player = Player();
		GameObject marker = NestedChild(player, true);
		DestionationScript arrival = Make("DestinationTrigger").AddComponent<DestionationScript>();
		arrival.destination = Make("Destination", null, false);
		arrival.splashScreen = Make("Splash", null, false);
		Engine.Step(0.02f);

		// Entering shows the splash and hides the marker at once.
		Touch(arrival.gameObject, "OnTriggerEnter", player);
		Assert.True(arrival.splashScreen.activeSelf);
		Assert.False(marker.activeSelf);
		Steps(0.8f);
		Assert.False(arrival.destination.activeSelf);
		// Between 0.8 s and 1.0 s the destination appears, the splash and the trigger hide, and
		// the complete menu opens.
		Steps(0.2f);
		Assert.False(arrival.splashScreen.activeSelf || arrival.gameObject.activeSelf);
		Assert.True(arrival.destination.activeSelf);
		Assert.True(gameManager.levelCompleteMenu.activeSelf);
	}

	[Fact]
	public void ShowLevelObjectsHidesTheArrowThenShowsTheDestination()
	{
		GameObject player = Player();
		GameObject marker = NestedChild(player, false);
		ShowLevelObjects arrival = Make("ArrivalTrigger").AddComponent<ShowLevelObjects>();
		arrival.Destination = Make("Destination", null, false);
		arrival.sourceArrow = Make("Arrow");
		arrival.splashScreen = Make("Splash", null, false);
		Engine.Step(0.02f);

		// This trigger reverses the marker: entering hides the arrow and the trigger and shows the
		// splash. After 1 s the splash is gone and the destination and the hidden marker are
		// shown.
		Touch(arrival.gameObject, "OnTriggerEnter", player);
		Assert.False(arrival.sourceArrow.activeSelf || arrival.gameObject.activeSelf);
		Assert.True(arrival.splashScreen.activeSelf);
		Steps(1);
		Assert.False(arrival.splashScreen.activeSelf);
		Assert.True(arrival.Destination.activeSelf && marker.activeSelf);
	}

	[Fact]
	public void ThePlayerTouchingLevelThreeManagerCompletesTheLevel()
	{
		GameManager gameManager = LevelScene.MakeGameManager();
		LevelThreeManager finish = Make("Finish").AddComponent<LevelThreeManager>();
		Engine.Step(0.02f);
		// Only the tagged player completes the level; a stranger's entry leaves the menu shut.
		Touch(finish.gameObject, "OnTriggerEnter", Stranger());
		Assert.False(gameManager.levelCompleteMenu.activeSelf);
		Touch(finish.gameObject, "OnTriggerEnter", Player());
		Assert.True(gameManager.levelCompleteMenu.activeSelf);
	}

	[Fact]
	public void AnyCollisionWithTheDestroyerFailsTheLevelTwoSecondsLater()
	{
		GameManager gameManager = LevelScene.MakeGameManager();
		Destroyer destroyer = Make("Destroyer").AddComponent<Destroyer>();
		Engine.Step(0.02f);
		// Even an empty Collision counts, and the failed menu opens between 1.9 s and 2.1 s later.
		destroyer.gameObject.SendMessage("OnCollisionEnter", new Collision());
		Steps(1.9f);
		Assert.False(gameManager.levelFailedMenu.activeSelf);
		Steps(0.2f);
		Assert.True(gameManager.levelFailedMenu.activeSelf);
	}

	[Fact]
	public void EachHazardEntryGrowsTheBarAndFromTwoTheLevelFails()
	{
		GameManager gameManager = LevelScene.MakeGameManager();
		HealthHandlerScript hazard = Make("Hazard").AddComponent<HealthHandlerScript>();
		hazard.image = Make("PlayerBar");
		hazard.image.transform.localScale = new Vector3(1.95f, 1, 1);
		Engine.Step(0.02f);
		// Any collider adds 0.03: 1.95 becomes 1.98, then 2.01 fails the level.
		Touch(hazard.gameObject, "OnTriggerEnter", Stranger());
		Assert.Equal(1.98f, hazard.image.transform.localScale.x, 4);
		Assert.False(gameManager.levelFailedMenu.activeSelf);
		Touch(hazard.gameObject, "OnTriggerEnter", Stranger());
		Assert.True(gameManager.levelFailedMenu.activeSelf);
	}

	[Fact]
	public void EachEntryIntoDestroyPlayerGrowsItsBarAndFromTwoItHides()
	{
		DestroyPlayer gangster = Make("Gangster").AddComponent<DestroyPlayer>();
		gangster.imageBar = Make("GangsterBar");
		gangster.imageBar.transform.localScale = new Vector3(1.7f, 1, 1);
		Engine.Step(0.02f);
		// Any collider adds 0.2: 1.7 becomes 1.9, then 2.1 deactivates the object itself.
		Touch(gangster.gameObject, "OnTriggerEnter", Stranger());
		Assert.Equal(1.9f, gangster.imageBar.transform.localScale.x, 4);
		Assert.True(gangster.gameObject.activeSelf);
		Touch(gangster.gameObject, "OnTriggerEnter", Stranger());
		Assert.False(gangster.gameObject.activeSelf);
	}

	[Fact]
	public void ThePlayerEnteringTheGatePlaysItOnceAndLeavingHidesTheTrigger()
	{
		GameObject player = Player();
		GateAnimScript gate = Make("GateTrigger").AddComponent<GateAnimScript>();
		gate.gateSlider = Make("GateSlider");
		Animation animation = gate.gateSlider.AddComponent<Animation>();
		Engine.Step(0.02f);

		// A stranger's enter and exit neither play the animation nor hide the trigger.
		Touch(gate.gameObject, "OnTriggerEnter", Stranger());
		Touch(gate.gameObject, "OnTriggerExit", Stranger());
		Assert.False(animation.isPlaying);
		Assert.True(gate.gameObject.activeSelf);

		// The player's entry plays the slider's Animation and the exit deactivates the trigger, so
		// it cannot fire again.
		Touch(gate.gameObject, "OnTriggerEnter", player);
		Assert.True(animation.isPlaying);
		Touch(gate.gameObject, "OnTriggerExit", player);
		Assert.False(gate.gameObject.activeSelf);
	}
}
