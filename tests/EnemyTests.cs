/*
 * Drives the enemy scripts of a freshly built LevelScene frame by frame and checks Animator bools,
 * health-bar scales and menus. Place puts an enemy a given number of units along x from the
 * current level's spawn point, so the distance decides whether it punches, chases or ignores the
 * player. Each test first lets the scene run one 0.02 s Engine.Step and only then moves or prods
 * enemies. Steps turns seconds into a rounded count of 0.02 s frames, so 1.9 s is 95 frames.
 */
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;
using Xunit;

/// <summary>
/// Enemy melee, chase, combo and spawn on death, in the scene of a fighting level as the example
/// builds it.
/// </summary>
public class EnemyTests : SceneTest
{
	/// <summary>
	/// With the enemy one unit away in level 4, the first punch comes between 1.9 s and 2.1 s.
	/// While it punches, each frame adds playerHealthScaleFactor to the player's bar x. Half a
	/// second of pause adds nothing. After the player's Punch, the next enemy punch again falls
	/// between 1.4 s and 2.0 s.
	/// </summary>
	[Fact]
	public void AnEnemyInReachPunchesTwoSecondsLaterUntilThePlayersBarFailsTheLevelAtTwo()
	{
		LevelScene scene = new LevelScene(4);
		Engine.Step(0.02f);
		Place(scene, 0, 1);
		Animator enemy = scene.enemies[0].GetComponent<Animator>();
		Transform bar = scene.levelSetup.pHealthBar.transform;

		Steps(1.9f);
		Assert.False(enemy.GetBool("isPunching"));
		Assert.Equal(1, bar.localScale.x);
		Steps(0.2f);
		Assert.True(enemy.GetBool("isPunching"));
		float before = bar.localScale.x;
		Engine.Step(0.02f);
		// Five decimal places, because the bar x is a running float sum.
		Assert.Equal(before + scene.enemies[0].playerHealthScaleFactor, bar.localScale.x, 5);

		scene.gameManager.pauseGame();
		Steps(0.5f);
		// The value is unchanged after 25 paused frames, so paused time does not advance the
		// enemy's punching.
		Assert.Equal(before + scene.enemies[0].playerHealthScaleFactor, bar.localScale.x, 5);
		scene.gameManager.resumeGame();
		scene.levelSetup.Punch();
		Steps(1.4f);
		Assert.False(enemy.GetBool("isPunching"));
		Steps(0.6f);
		Assert.True(enemy.GetBool("isPunching"));

		// With 1.9998 the next punch frame crosses 2. The test expects x to read exactly 2 and the
		// failed menu to be active.
		bar.localScale = new Vector3(1.9998f, 1, 1);
		Engine.Step(0.02f);
		Assert.Equal(2, bar.localScale.x);
		Assert.True(scene.gameManager.levelFailedMenu.activeSelf);
	}

	/// <summary>
	/// The enemy at 1 unit reacts to the player and the enemy at 30 units sets none of isPunching,
	/// isHit or isJumpReaction at any point in the test.
	/// </summary>
	[Fact]
	public void ThePlayersPunchAndJumpMakeTheEnemyReactAndAnEnemyOutOfReachDoesNothing()
	{
		LevelScene scene = new LevelScene(0);
		Engine.Step(0.02f);
		Place(scene, 0, 1);
		Place(scene, 1, 30);
		Animator near = scene.enemies[0].GetComponent<Animator>();
		Animator far = scene.enemies[1].GetComponent<Animator>();
		Engine.Step(0.02f);

		// The enemy is put into its punch first, so that the player's Punch can be seen to set
		// isHit and clear isPunching on the next frame.
		scene.enemies[0].startPunchOnEnemy();
		scene.levelSetup.Punch();
		Engine.Step(0.02f);
		Assert.True(near.GetBool("isHit"));
		Assert.False(near.GetBool("isPunching"));

		// HulkJumped is static, which is why SceneTest clears it for every test; the jump reaction
		// shows between 0.9 s and 1.1 s after it is set.
		ThirdPersonCharacter.HulkJumped = true;
		Steps(0.9f);
		Assert.False(near.GetBool("isJumpReaction"));
		Steps(0.2f);
		Assert.True(near.GetBool("isJumpReaction"));

		Steps(2);
		Assert.False(far.GetBool("isPunching") || far.GetBool("isHit") || far.GetBool("isJumpReaction"));
	}

	/// <summary>
	/// Ten units is inside the 15-unit chase range and 20 is outside.
	/// </summary>
	[Fact]
	public void AnEnemyWithinFifteenUnitsChasesThePlayerAndOneFartherStays()
	{
		LevelScene scene = new LevelScene(0);
		Place(scene, 0, 10);
		Place(scene, 1, 20);
		Vector3 farPosition = scene.enemies[1].transform.position;

		Steps(0.5f);
		GameObject near = scene.enemies[0].gameObject;
		Assert.Equal("Enemy", near.tag);
		Assert.True(near.GetComponent<EnemyHealthManager>().healthBar.activeSelf);
		Assert.Equal(scene.player.transform.position, near.GetComponent<NavMeshAgent>().destination);
		// After 0.5 s at Speed 3.5 the gap is 10 - 3.5 * 0.5 = 8.25 units, checked to two places;
		// the NavMeshAgent's destination is the player's position.
		Assert.Equal(10 - 3.5f * 0.5f, Vector3.Distance(near.transform.position, scene.player.transform.position), 2);
		Assert.Equal(3.5f, near.GetComponent<Animator>().GetFloat("Speed"), 3);

		GameObject far = scene.enemies[1].gameObject;
		// The far enemy keeps the Untagged tag, a hidden health bar, its starting position and
		// Speed 0.
		Assert.Equal("Untagged", far.tag);
		Assert.False(far.GetComponent<EnemyHealthManager>().healthBar.activeSelf);
		Assert.Equal(farPosition, far.transform.position);
		Assert.Equal(0, far.GetComponent<Animator>().GetFloat("Speed"));
	}

	[Fact]
	public void TheComboFromTwoOnEndsTheEnemyAtKillmannumberTenSecondsLater()
	{
		LevelScene scene = new LevelScene(0);
		// killmannumber 1 makes enemies[1] the combo target, and enemies[0] is checked to stay
		// untouched.
		scene.fight.killmannumber = 1;
		Engine.Step(0.02f);
		Transform bar = scene.fight.GangsterHealthBar.transform;
		bar.localScale = new Vector3(1.95f, 1, 1);

		scene.fight.KiDramaAeYaar();
		// Each KiDramaAeYaar call adds 0.03 to the gangster bar: 1.95 becomes 1.98, still below 2,
		// so there is no reaction yet. The second call takes it to 2.01 and sets IsComboReaction.
		Assert.Equal(1.98f, bar.localScale.x, 4);
		Assert.False(scene.enemies[1].GetComponent<Animator>().GetBool("IsComboReaction"));
		scene.fight.KiDramaAeYaar();
		Assert.True(scene.enemies[1].GetComponent<Animator>().GetBool("IsComboReaction"));
		Assert.False(scene.enemies[0].GetComponent<Animator>().GetBool("IsComboReaction"));

		// The target is deactivated between 9.9 s and 10.1 s after the second call.
		Steps(9.9f);
		Assert.True(scene.enemies[1].gameObject.activeSelf);
		Steps(0.2f);
		Assert.False(scene.enemies[1].gameObject.activeSelf);
		Assert.True(scene.enemies[0].gameObject.activeSelf);
	}

	[Fact]
	public void AnEnemysDeathPlacesACopyOfThePrefabAtItsPoseAndShowsThePassword()
	{
		LevelScene scene = new LevelScene(0);
		// The spawner is added at run time and gets one frame, after which pwdText is hidden.
		SpawnGameObjectOnDeath spawn = scene.enemies[0].gameObject.AddComponent<SpawnGameObjectOnDeath>();
		spawn.Prefab = Make("Key");
		spawn.Prefab.AddComponent<Collider>();
		spawn.pwdText = Make("PasswordText");
		Engine.Step(0.02f);
		Assert.False(spawn.pwdText.activeSelf);

		Transform enemy = scene.enemies[0].transform;
		enemy.rotation = Quaternion.Euler(0, 30, 0);
		// Two Damage calls are enough to kill the enemy and trigger the spawn.
		enemy.GetComponent<EnemyHealthManager>().Damage();
		enemy.GetComponent<EnemyHealthManager>().Damage();
		// The copy is found by its clone name among all colliders, which is why the prefab was
		// given a Collider. Its position must match the enemy's and its yaw must be the 30 degrees
		// set above.
		Collider copy = System.Array.Find(Object.FindObjectsOfType<Collider>(), collider => collider.gameObject.name == "Key(Clone)");
		Assert.Equal(enemy.position, copy.transform.position);
		Assert.Equal(30, copy.transform.eulerAngles.y, 3);
		Assert.True(spawn.pwdText.activeSelf);
	}
}
