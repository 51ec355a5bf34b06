using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;
using Xunit;

// The engine stand-in holds one global scene, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene, at time 0, with the game's shared flags cleared.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		Application.LoadLevel("Test");
		Time.time = 0;
		Time.timeScale = 1;
		ThirdPersonCharacter.HulkJumped = false;
		CarManager.isDriving = false;
	}

	/// <summary>
	/// Frames of 0.02 s that add up to the given seconds.
	/// </summary>
	protected static void Steps(float seconds)
	{
		int frames = (int)System.MathF.Round(seconds / 0.02f);
		for (int frame = 0; frame < frames; frame++)
		{
			Engine.Step(0.02f);
		}
	}

	protected static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = LevelScene.Make(name, parent);
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Puts the enemy that many units beside the level's spawn point, where the player stands.
	/// </summary>
	protected static void Place(LevelScene scene, int enemy, float distance)
	{
		Vector3 spawnPoint = scene.levelSetup.playerPositions[PlayerPositionManager.currentLevel].transform.position;
		scene.enemies[enemy].transform.position = spawnPoint + new Vector3(distance, 0, 0);
	}

	/// <summary>
	/// The player, tagged MyPlayer, with the collider that triggers see.
	/// </summary>
	protected static GameObject Player()
	{
		GameObject player = Make("Player");
		player.tag = "MyPlayer";
		player.AddComponent<Collider>();
		return player;
	}

	/// <summary>
	/// Another object with a collider, not tagged as the player.
	/// </summary>
	protected static GameObject Stranger()
	{
		GameObject stranger = Make("Stranger");
		stranger.AddComponent<Collider>();
		return stranger;
	}

	/// <summary>
	/// Delivers a trigger or collision message as the physics engine would.
	/// </summary>
	protected static void Touch(GameObject trigger, string message, GameObject other)
	{
		trigger.SendMessage(message, other.GetComponent<Collider>());
	}
}
