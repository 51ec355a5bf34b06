using System;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays one fighting level (the argument, 0 when none) in the engine stand-in: frames of 0.02 s,
/// the punch button pressed whenever an enemy is within the player's reach, until a menu opens,
/// the car shows, or 120 s pass.
/// </summary>
public static class Program
{
	/// <summary>
	/// The keys that the main menu reads to unlock levels 2 to 10.
	/// </summary>
	static readonly string[] levelKeys = { "levelTwo", "levelThere", "levelFour", "levelFive", "levelSix", "levelSeven", "levelEight", "levelNine", "levelTen" };

	public static void Main(string[] args)
	{
		TextWriter output = Console.Out;
		// The scripts' Debug.Log lines, many a frame, are left out of the story of the level.
		Console.SetOut(TextWriter.Null);
		LevelScene scene = new LevelScene(args.Length > 0 ? int.Parse(args[0]) : 0);
		GameObject car = scene.carConverter ? scene.carConverter.activeObjects[0] : null;
		Engine.Step(0.02f);
		output.WriteLine("Level " + PlayerPositionManager.currentLevel + ": " + scene.objective.objectiveTEXT.text);
		string enemiesLeft = null;
		while (!scene.gameManager.levelCompleteMenu.activeSelf && !scene.gameManager.levelFailedMenu.activeSelf && !(car && car.activeSelf) && Time.time < 120)
		{
			if (scene.enemies.Any(enemy => enemy.gameObject.activeInHierarchy && !enemy.GetComponent<EnemyHealthManager>().isDead && Vector3.Distance(enemy.transform.position, scene.player.transform.position) < scene.fight.mindistance))
			{
				scene.levelSetup.Punch();
			}
			Engine.Step(0.02f);
			if (scene.levelSetup.EnemiesText.text != enemiesLeft)
			{
				enemiesLeft = scene.levelSetup.EnemiesText.text;
				output.WriteLine("Enemies left: " + enemiesLeft + scene.levelSetup.TotalEnemies.text);
			}
		}
		if (scene.gameManager.levelCompleteMenu.activeSelf)
		{
			output.WriteLine("Level complete at " + Time.time.ToString("0.00") + " s");
		}
		else if (scene.gameManager.levelFailedMenu.activeSelf)
		{
			output.WriteLine("Level failed at " + Time.time.ToString("0.00") + " s");
		}
		else if (car && car.activeSelf)
		{
			output.WriteLine("The car shows at " + Time.time.ToString("0.00") + " s");
		}
		else
		{
			output.WriteLine("Time is up");
		}
		foreach (string key in levelKeys.Where(key => PlayerPrefs.GetInt(key) == 1))
		{
			output.WriteLine("Unlocked: " + key);
		}
	}
}
