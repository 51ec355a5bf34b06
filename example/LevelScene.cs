using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;

/// <summary>
/// The scene of a fighting level as the engine would load it, built from the game's classes: the
/// menus, the objective panel, the level setup with its ten spawn points and level items, the
/// player, and that level's enemies a few units from its spawn point.
/// </summary>
public class LevelScene
{
	/// <summary>
	/// Enemy count per level index; a level outside 0 to 9 throws IndexOutOfRangeException when the
	/// enemies array is made, after the rest of the scene is built.
	/// </summary>
	static readonly int[] enemiesOnLevel = { 2, 5, 5, 4, 1, 5, 1, 5, 4, 2 };

	public readonly GameManager gameManager;
	public readonly ObjectiveManager objective;
	public readonly PlayerPositionManager levelSetup;
	public readonly GameObject player;
	public readonly EnemyScriptController fight;
	public readonly PlayerHandler[] enemies;
	public readonly CarConverter carConverter;

	public LevelScene(int level)
	{
		// Removes every object from Engine.scene, including those of an earlier LevelScene, so it
		// must run before the first Make.
		Application.LoadLevel("Game");
		PlayerPositionManager.currentLevel = level;

		gameManager = MakeGameManager();

		objective = Make("ObjectiveManager").AddComponent<ObjectiveManager>();
		objective.objectiveMenu = Make("ObjectivePanel");
		objective.objectiveTEXT = Make("ObjectiveText").AddComponent<Text>();

		levelSetup = Make("PlayerPositionManager").AddComponent<PlayerPositionManager>();
		levelSetup.playerPositions = new GameObject[10];
		levelSetup.levelItems = new GameObject[10];
		// Spawn point i sits 100 units along x and is turned 10 degrees per index about y: spawn 4
		// is at (400, 0, 0), facing 40 degrees.
		for (int i = 0; i < 10; i++)
		{
			levelSetup.playerPositions[i] = Make("SpawnPoint" + i);
			levelSetup.playerPositions[i].transform.position = new Vector3(100 * i, 0, 0);
			levelSetup.playerPositions[i].transform.rotation = Quaternion.Euler(0, 10 * i, 0);
			levelSetup.levelItems[i] = Make("LevelItems" + i);
		}
		levelSetup.playerHolder = Make("PlayerHolder");
		levelSetup.score = Make("Score");
		levelSetup.punchButton = Make("PunchButton");
		levelSetup.pBar = Make("PowerBar");
		levelSetup.pHealthBar = Make("PlayerHealthBar");
		levelSetup.GreenMap = Make("GreenMap");
		levelSetup.ShopsMap = Make("ShopsMap");
		levelSetup.EnemiesText = Make("EnemiesText").AddComponent<Text>();
		levelSetup.TotalEnemies = Make("TotalEnemies").AddComponent<Text>();

		// The player is a child of playerHolder, so when the car converter deactivates
		// playerHolder, the player is inactive in the hierarchy too.
		player = Make("Player", levelSetup.playerHolder);
		player.tag = "MyPlayer";
		Animator playerAnimator = player.AddComponent<Animator>();
		ThirdPersonCharacter character = player.AddComponent<ThirdPersonCharacter>();

		fight = Make("EnemyScriptController").AddComponent<EnemyScriptController>();
		fight.Player = player;
		fight.thirdperson = character;
		fight.mindistance = 2;
		fight.GangsterHealthBar = Make("ComboBar");
		fight.GangsterHealthBar.transform.localScale = new Vector3(0, 1, 1);

		// Only levels 2 and 7 get a car converter; elsewhere carConverter stays null. Its blackout
		// and its car both start inactive.
		if (level == 2 || level == 7)
		{
			carConverter = Make("CarConverter").AddComponent<CarConverter>();
			carConverter.BlackOutController = Make("BlackOut");
			carConverter.BlackOutController.SetActive(false);
			carConverter.inactiveObjects = new[] { levelSetup.playerHolder };
			carConverter.activeObjects = new[] { Make("Car") };
			carConverter.activeObjects[0].SetActive(false);
		}

		enemies = new PlayerHandler[enemiesOnLevel[level]];
		for (int i = 0; i < enemies.Length; i++)
		{
			// Enemies hang under the level's item holder, which stays unturned at the origin, so
			// the world position set next is kept as given: level 3 puts its four enemies from
			// (304, 0, 3) to (307, 0, 3).
			GameObject enemy = Make("Enemy" + i, levelSetup.levelItems[level]);
			enemy.transform.position = levelSetup.playerPositions[level].transform.position + new Vector3(4 + i, 0, 3);
			enemy.AddComponent<Animator>();
			enemy.AddComponent<NavMeshAgent>();
			// One hidden health bar per enemy, handed to both EnemyHealthManager and
			// NavMeshController.
			GameObject healthBar = Make("Enemy" + i + "HealthBar", enemy);
			healthBar.SetActive(false);

			enemies[i] = enemy.AddComponent<PlayerHandler>();
			enemies[i].player1 = player;
			enemies[i].MyPlayerAnim = playerAnimator;
			enemies[i].tpc = character;
			enemies[i].mindistance = 2;
			enemies[i].PlayerHealthBar = levelSetup.pHealthBar;

			EnemyHealthManager health = enemy.AddComponent<EnemyHealthManager>();
			health.healthBar = healthBar;
			health.GangsterHealthBar = Make("Enemy" + i + "HealthFill", healthBar);
			health.GangsterHealthBar.transform.localScale = new Vector3(0, 1, 1);
			// carConverter is a UnityEngine.Object, whose bool conversion is false for null, so
			// outside levels 2 and 7 each enemy gets null here.
			health.carConverter = carConverter ? carConverter.gameObject : null;

			NavMeshController chase = enemy.AddComponent<NavMeshController>();
			chase.myPlayer = player;
			chase.healthBar = healthBar;
		}
	}

	/// <summary>
	/// The GameManager with its pause, failed and complete menus.
	/// </summary>
	public static GameManager MakeGameManager()
	{
		GameManager gameManager = Make("GameManager").AddComponent<GameManager>();
		gameManager.pauseMenu = Make("PauseMenu");
		gameManager.levelFailedMenu = Make("LevelFailedMenu");
		gameManager.levelCompleteMenu = Make("LevelCompleteMenu");
		return gameManager;
	}

	/// <summary>
	/// With a parent, the Transform.parent setter keeps the world pose, so the new object stays at
	/// the world origin.
	/// </summary>
	public static GameObject Make(string name, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.parent = parent.transform;
		}
		return go;
	}
}
