/*
 * Checks the level setup for levels 0 to 4, the objective panel, and the damage the player's punch
 * and jump do to enemies in a built LevelScene. Enemy bars are read through Bar. The enemy count
 * is the static PlayerPositionManager.enemiesCount, which both the tests and the game change. The
 * current level is PlayerPositionManager.currentLevel, which the tests set before building scenes.
 */
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;
using Xunit;

/// <summary>
/// Level setup, the objective panel and the player's punch and jump, in the scene of a fighting
/// level as the example builds it.
/// </summary>
public class LevelTests : SceneTest
{
	/// <summary>
	/// Each level shows its enemy total as "/n" in TotalEnemies and "n" in EnemiesText. Only that
	/// level's levelItems entry and spawn point are on. The player holder takes that spawn point's
	/// position and a yaw of 10 times the level number.
	/// </summary>
	[Theory]
	[InlineData(0, "/2")]
	[InlineData(1, "/5")]
	[InlineData(2, "/5")]
	[InlineData(3, "/4")]
	[InlineData(4, "/1")]
	public void LevelSetupKeepsTheLevelAndMovesThePlayerToItsSpawnPoint(int level, string total)
	{
		LevelScene scene = new LevelScene(level);
		PlayerPositionManager setup = scene.levelSetup;
		Engine.Step(0.02f);

		Assert.Equal(total, setup.TotalEnemies.text);
		Assert.Equal(total.Substring(1), setup.EnemiesText.text);
		Assert.True(setup.GreenMap.activeSelf);
		Assert.False(setup.ShopsMap.activeSelf);
		for (int i = 0; i < 10; i++)
		{
			Assert.Equal(i == level, (bool)setup.levelItems[i]);
			Assert.Equal(i == level, setup.playerPositions[i].activeSelf);
		}
		Assert.Equal(setup.playerPositions[level].transform.position, setup.playerHolder.transform.position);
		Assert.Equal(10 * level, setup.playerHolder.transform.eulerAngles.y, 3);
		Assert.True(setup.punchButton.activeSelf && setup.pBar.activeSelf && setup.pHealthBar.activeSelf);
		Assert.False(setup.score.activeSelf);

		// The static count is lowered by hand, and after Punch and one frame EnemiesText reads n -
		// 1; for level 1, "5" becomes "4".
		PlayerPositionManager.enemiesCount--;
		setup.Punch();
		Engine.Step(0.02f);
		Assert.Equal((int.Parse(total.Substring(1)) - 1).ToString(), setup.EnemiesText.text);
		Assert.True(scene.player.GetComponent<ThirdPersonCharacter>().isPunching);
	}

	[Fact]
	public void ObjectivePanelShowsTheLevelsObjectiveUntilReady()
	{
		LevelScene scene = new LevelScene(4);
		Engine.Step(0.02f);
		Assert.True(scene.objective.objectiveMenu.activeSelf);
		Assert.Equal("Kill the Wolverine.", scene.objective.objectiveTEXT.text);

		scene.objective.ready();
		Assert.False(scene.objective.objectiveMenu.activeSelf);
	}

	/// <summary>
	/// No scene is built here; with currentLevel 10 the objective text keeps whatever it held
	/// before.
	/// </summary>
	[Fact]
	public void ALevelPastNineLeavesTheObjectiveText()
	{
		ObjectiveManager objective = Make("ObjectiveManager").AddComponent<ObjectiveManager>();
		objective.objectiveMenu = Make("ObjectivePanel");
		objective.objectiveTEXT = Make("ObjectiveText").AddComponent<UnityEngine.UI.Text>();
		objective.objectiveTEXT.text = "as it was";
		PlayerPositionManager.currentLevel = 10;
		Engine.Step(0.02f);
		Assert.Equal("as it was", objective.objectiveTEXT.text);
	}

	static Vector3 Bar(LevelScene scene, int enemy)
	{
		return scene.enemies[enemy].GetComponent<EnemyHealthManager>().GangsterHealthBar.transform.localScale;
	}

	/// <summary>
	/// Level 4 has one enemy. The first punch at 1 unit leaves its bar at 1 after 1.4 s, and the
	/// second takes it to 2 and kills it.
	/// </summary>
	[Fact]
	public void TwoPunchesKillTheLastEnemyAndTheCompleteMenuOpensASecondLater()
	{
		LevelScene scene = new LevelScene(4);
		Engine.Step(0.02f);
		Place(scene, 0, 1);

		scene.levelSetup.Punch();
		Steps(1.4f);
		Assert.Equal(1, Bar(scene, 0).x);
		scene.levelSetup.Punch();
		EnemyHealthManager health = scene.enemies[0].GetComponent<EnemyHealthManager>();
		// Stepping stops on the frame isDead turns true, or after 1.4 s. The asserts then see the
		// hidden bar, isDead and a count of 0 while the complete menu is still closed; the menu
		// opens a second later.
		for (float time = Time.time + 1.4f; !health.isDead && Time.time < time; )
		{
			Engine.Step(0.02f);
		}
		Assert.Equal(2, Bar(scene, 0).x);
		Assert.False(health.healthBar.activeSelf);
		Assert.True(scene.enemies[0].GetComponent<Animator>().GetBool("isDead"));
		Assert.Equal(0, PlayerPositionManager.enemiesCount);
		Assert.False(scene.gameManager.levelCompleteMenu.activeSelf);

		Steps(1);
		Assert.True(scene.gameManager.levelCompleteMenu.activeSelf);
	}

	[Fact]
	public void AJumpHitsFartherThanAPunchAndEnemiesOutOfReachAreNotHurt()
	{
		LevelScene scene = new LevelScene(0);
		Engine.Step(0.02f);
		Place(scene, 0, 6);
		// Speed 0 keeps the enemy at 6 units, where only the jump reaches.
		scene.enemies[0].GetComponent<NavMeshAgent>().speed = 0;
		Place(scene, 1, 30);

		ThirdPersonCharacter.HulkJumped = true;
		// The jump raises the bar from 0 to 0.7 between 1.4 s and 1.6 s and clears HulkJumped.
		Steps(1.4f);
		Assert.Equal(0, Bar(scene, 0).x);
		Steps(0.2f);
		Assert.Equal(0.7f, Bar(scene, 0).x);
		Assert.False(ThirdPersonCharacter.HulkJumped);

		Place(scene, 0, 1);
		for (int punch = 0; punch < 2; punch++)
		{
			scene.levelSetup.Punch();
			Steps(1.4f);
		}
		Assert.True(scene.enemies[0].GetComponent<EnemyHealthManager>().isDead);
		// Level 0 starts with 2 enemies, so one kill leaves 1 and the complete menu stays closed.
		Assert.Equal(1, PlayerPositionManager.enemiesCount);
		Steps(4);
		Assert.False(scene.enemies[0].gameObject.activeSelf);
		// Four seconds after death the enemy is inactive and its bar reads (0, 1, 1). The enemy at
		// 30 units still has 0.
		Assert.Equal(new Vector3(0, 1, 1), Bar(scene, 0));
		Assert.False(scene.gameManager.levelCompleteMenu.activeSelf);
		Assert.Equal(0, Bar(scene, 1).x);
	}
}
