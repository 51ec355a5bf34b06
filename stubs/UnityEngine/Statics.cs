// Stand-ins for the engine's static services: Debug, Time, PlayerPrefs, Application, Input and
// Random.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			System.Console.WriteLine(message);
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float time;
		public static float timeScale = 1;
	}

	/// <summary>
	/// Kept in memory; a key never set reads 0.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			return values.GetValueOrDefault(key);
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}
	}

	/// <summary>
	/// Loading a level destroys every object of the scene; the host builds the one named by
	/// loadedLevelName. Levels are numbered in the order they are first loaded.
	/// </summary>
	public static class Application
	{
		static readonly List<string> levels = new List<string>();

		public static int loadedLevel { get; private set; }

		public static string loadedLevelName
		{
			get { return levels[loadedLevel]; }
		}

		public static void LoadLevel(string name)
		{
			if (!levels.Contains(name))
			{
				levels.Add(name);
			}
			LoadLevel(levels.IndexOf(name));
		}

		public static void LoadLevel(int index)
		{
			foreach (GameObject go in Engine.scene.ToArray())
			{
				Engine.Remove(go);
			}
			loadedLevel = index;
		}
	}

	public enum KeyCode
	{
		W,
		A,
		S,
		D,
		UpArrow,
		Space
	}

	/// <summary>
	/// The host presses and releases keys with Engine.PressKey and Engine.ReleaseKey; each is seen
	/// for one frame.
	/// </summary>
	public static class Input
	{
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return up.Contains(key);
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>
		/// From min to max, max left out.
		/// </summary>
		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}
}
