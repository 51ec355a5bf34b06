/*
 * Drives the car scripts frame by frame through Engine.Step and checks which objects are active at
 * chosen times. The first test plays a full level-2 LevelScene and kills its enemies at once. The
 * other two build only the objects that CarConvertionController, CarManager and SwitchingManager
 * are handed, run one frame so their Start has run, and then call the scripts' methods directly.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The car after the last enemy, the robot and the car, and entering and leaving the car.
/// </summary>
public class CarTests : SceneTest
{
	[Fact]
	public void OnLevelTwoTheLastDeathBringsTheCarInsteadOfTheCompleteMenu()
	{
		LevelScene scene = new LevelScene(2);
		Engine.Step(0.02f);
		foreach (PlayerHandler enemy in scene.enemies)
		{
			// The test relies on two Damage calls killing each of the level's five enemies.
			enemy.GetComponent<EnemyHealthManager>().Damage();
			enemy.GetComponent<EnemyHealthManager>().Damage();
		}
		GameObject blackout = scene.carConverter.BlackOutController;
		// Counting from the kills, the blackout is still off at 0.4 s, on at 0.6 s, and off again
		// by 1.1 s, when the car has replaced playerHolder.
		Steps(0.4f);
		Assert.False(blackout.activeSelf);
		Steps(0.2f);
		Assert.True(blackout.activeSelf);
		Assert.False(scene.carConverter.activeObjects[0].activeSelf);
		Steps(0.5f);
		Assert.False(blackout.activeSelf);
		Assert.False(scene.carConverter.inactiveObjects[0].activeSelf);
		Assert.True(scene.carConverter.activeObjects[0].activeSelf);
		// A second later the complete menu is still hidden, because on this level the car takes
		// its place.
		Steps(1);
		Assert.False(scene.gameManager.levelCompleteMenu.activeSelf);
	}

	[Fact]
	public void TheRobotTurnsIntoTheCarAfterTheBlackoutAndBackWhereTheCarStands()
	{
		CarConvertionController controller = Make("CarConvertionController").AddComponent<CarConvertionController>();
		controller.Robot = Make("Robot");
		Make("RobotRoot", controller.Robot);
		// RobotBody is the Robot's child 1, since RobotRoot is child 0; the car's child 0 is
		// CarBody. Turning into the car puts CarBody at RobotBody's position raised by 1 in y, so
		// (5, 0, 7) gives (5, 1, 7).
		Make("RobotBody", controller.Robot).transform.position = new Vector3(5, 0, 7);
		controller.Carobj = Make("Car", null, false);
		Make("CarBody", controller.Carobj);
		controller.RobotControls = Make("RobotControls");
		controller.joyStick = Make("Joystick");
		controller.particals = Make("Particles");
		controller.CarControls = Make("CarControls", null, false);
		controller.blackoutScreen = Make("Blackout", null, false);
		controller.RCCDemoSceneMainCamera = Make("CarCamera", null, false);
		Engine.Step(0.02f);

		controller.CarConvertion();
		// The blackout is on at 2.4 s and off by 2.6 s, and the robot stays active until it ends.
		Steps(2.4f);
		Assert.True(controller.blackoutScreen.activeSelf);
		Assert.True(controller.Robot.activeSelf);
		Steps(0.2f);
		Assert.False(controller.blackoutScreen.activeSelf);
		Assert.Equal(new Vector3(5, 1, 7), controller.Carobj.transform.GetChild(0).position);
		Assert.False(controller.Robot.activeSelf || controller.RobotControls.activeSelf || controller.joyStick.activeSelf);
		Assert.True(controller.Carobj.activeSelf && controller.CarControls.activeSelf && controller.RCCDemoSceneMainCamera.activeSelf);
		Assert.True(controller.particals.activeSelf);
		Steps(1);
		Assert.False(controller.particals.activeSelf);

		// On the way back, RobotBody lands exactly where CarBody stands, with no change in y.
		controller.Carobj.transform.GetChild(0).position = new Vector3(20, 1, 3);
		controller.CarConvertion();
		Steps(2.6f);
		Assert.Equal(new Vector3(20, 1, 3), controller.Robot.transform.GetChild(1).position);
		Assert.True(controller.Robot.activeSelf && controller.RobotControls.activeSelf && controller.joyStick.activeSelf);
		Assert.False(controller.Carobj.activeSelf || controller.CarControls.activeSelf || controller.RCCDemoSceneMainCamera.activeSelf);
	}

	[Fact]
	public void EnteringTheCarDrivesItAndLeavingItWalks()
	{
		GameObject player = Player();
		GameObject stranger = Stranger();
		CarManager carManager = Make("CarTrigger").AddComponent<CarManager>();
		carManager.carEnterBTN = Make("EnterCarButton");
		carManager.carExitBTN = Make("ExitCarButton");
		SwitchingManager switching = Make("SwitchingManager").AddComponent<SwitchingManager>();
		switching.carSystem = Make("CarSystem", null, false);
		switching.playerSystem = Make("PlayerSystem");
		switching.joyStick = Make("Joystick");
		switching.carBTNs = new[] { Make("AccelerateButton", null, false), Make("BrakeButton", null, false) };
		Engine.Step(0.02f);

		// A trigger from the stranger leaves the enter button hidden; only the player's trigger
		// shows it, and the player's exit hides it again.
		Touch(carManager.gameObject, "OnTriggerEnter", stranger);
		Assert.False(carManager.carEnterBTN.activeSelf);
		Touch(carManager.gameObject, "OnTriggerEnter", player);
		Assert.True(carManager.carEnterBTN.activeSelf);
		Touch(carManager.gameObject, "OnTriggerExit", player);
		Assert.False(carManager.carEnterBTN.activeSelf);

		// enterCar switches the systems at once, but the exit button shows only after a frame
		// runs, so CarManager sets it during a frame.
		switching.enterCar();
		Assert.True(switching.carSystem.activeSelf);
		Assert.False(switching.playerSystem.activeSelf || switching.joyStick.activeSelf);
		Assert.All(switching.carBTNs, button => Assert.True(button.activeSelf));
		Engine.Step(0.02f);
		Assert.True(carManager.carExitBTN.activeSelf);

		switching.exitCar();
		Assert.False(switching.carSystem.activeSelf);
		Assert.True(switching.playerSystem.activeSelf && switching.joyStick.activeSelf);
		Assert.All(switching.carBTNs, button => Assert.False(button.activeSelf));
		Engine.Step(0.02f);
		Assert.False(carManager.carExitBTN.activeSelf);
	}
}
