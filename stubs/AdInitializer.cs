// Stand-in for the game's ad service: each call only logs which ad would show.
using UnityEngine;

public static class AdInitializer
{
	public static void ShowGamePlayStartAdd()
	{
		Debug.Log("Ad: game play start");
	}

	public static void ShowGameFaillScreenAdd()
	{
		Debug.Log("Ad: level failed screen");
	}

	public static void ShowGameCompleteScreenAdd()
	{
		Debug.Log("Ad: level complete screen");
	}

	public static void ShowBackToMainMenuScreenAdd()
	{
		Debug.Log("Ad: back to main menu");
	}
}
