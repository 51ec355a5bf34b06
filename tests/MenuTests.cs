/*
 * Checks GameManager's pause, failed and complete menus, the time scale, scene loads and the
 * levelThere preference, each on a GameManager from LevelScene.MakeGameManager. The pause test
 * uses CarConverter's delayed activation to show that pending timed work waits while timeScale is
 * 0.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Pause and resume, level failed, restart and main menu, and level complete and next level.
/// </summary>
public class MenuTests : SceneTest
{
	[Fact]
	public void PauseStopsGameTimeSoNoPendingInvokeFiresUntilResume()
	{
		GameManager gameManager = LevelScene.MakeGameManager();
		CarConverter converter = Make("CarConverter").AddComponent<CarConverter>();
		converter.BlackOutController = Make("BlackOut", null, false);
		converter.inactiveObjects = new GameObject[0];
		converter.activeObjects = new[] { Make("Car", null, false) };
		Engine.Step(0.02f);

		// ConvertCar schedules the Car to appear. It stays hidden through a paused second and
		// shows within 0.6 s of resume.
		converter.ConvertCar();
		gameManager.pauseGame();
		Assert.True(gameManager.pauseMenu.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Steps(1);
		Assert.False(converter.activeObjects[0].activeSelf);

		gameManager.resumeGame();
		Assert.False(gameManager.pauseMenu.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Steps(0.6f);
		Assert.True(converter.activeObjects[0].activeSelf);
	}

	[Fact]
	public void LevelFailedStopsTimeRestartReloadsTheLevelAndBackToMainLoadsTheMenu()
	{
		Application.LoadLevel("Game");
		GameManager gameManager = LevelScene.MakeGameManager();
		Engine.Step(0.02f);
		gameManager.levelFailed();
		Assert.True(gameManager.levelFailedMenu.activeSelf);
		Assert.Equal(0, Time.timeScale);

		// restartGame reloads "Game". The old GameManager then converts to false, having gone with
		// the scene.
		gameManager.restartGame();
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.False(gameManager);

		gameManager = LevelScene.MakeGameManager();
		// backToMain loads "MainMenu" and likewise removes the GameManager.
		gameManager.backToMain();
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.False(gameManager);
	}

	[Fact]
	public void LevelCompleteUnlocksTheNextLevelAndNextLevelLoadsIt()
	{
		// From level 1, levelComplete and nextLevel each write levelThere = 1. nextLevel also
		// moves currentLevel to 2 and loads "loading".
		PlayerPositionManager.currentLevel = 1;
		PlayerPrefs.SetInt("levelThere", 0);
		GameManager gameManager = LevelScene.MakeGameManager();
		Engine.Step(0.02f);
		gameManager.levelComplete();
		Assert.True(gameManager.levelCompleteMenu.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, PlayerPrefs.GetInt("levelThere"));

		PlayerPrefs.SetInt("levelThere", 0);
		gameManager.nextLevel();
		Assert.Equal(1, PlayerPrefs.GetInt("levelThere"));
		Assert.Equal(2, PlayerPositionManager.currentLevel);
		Assert.Equal("loading", Application.loadedLevelName);
	}

	/// <summary>
	/// From level 9 the next level is drawn from 0 to 9.
	/// </summary>
	[Fact]
	public void NextLevelPastTheLastPicksALevelFromZeroToNine()
	{
		PlayerPositionManager.currentLevel = 9;
		LevelScene.MakeGameManager().nextLevel();
		Assert.InRange(PlayerPositionManager.currentLevel, 0, 9);
	}
}
