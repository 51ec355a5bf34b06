/*
 * Holds a score text reference; its startup and startGameNow hooks do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelFourManager : MonoBehaviour {

	public Text ScoreText;


	#region hi
	// Use this for initialization
	void Awake(){
	}

	public void startGameNow()
	{

	}
	#endregion
}
