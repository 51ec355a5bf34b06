/*
 * Handles the level's end-of-play flow. The pause, fail and complete menus start hidden, and
 * showing any of them freezes time with Time.timeScale = 0, while resume sets it back to 1.
 * Completing or advancing writes an unlock flag to PlayerPrefs chosen by the shared
 * PlayerPositionManager.currentLevel. nextLevel then advances that static and loads the loading
 * scene; restart and back-to-main show an ad through AdInitializer before loading their scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class GameManager : MonoBehaviour {

	public Text ScoreText;
	public int currentScore;


	public GameObject pauseMenu;
	public GameObject levelFailedMenu;
	public GameObject levelCompleteMenu;

	public AudioClip levelCompleteSound;
	public AudioClip levelFailSound;
	private AudioSource mAudioSource;

	public  int MaxScore= 7;
	 

	void Awake(){
		// Time scale persists across scene loads, so a new scene has to undo any freeze left by a
		// menu.
		Time.timeScale = 1;


		pauseMenu.SetActive (false);
		levelFailedMenu.SetActive (false);
		levelCompleteMenu.SetActive (false);

		mAudioSource = FindObjectOfType<AudioSource> ();
	}

	public void pauseGame(){
		pauseMenu.SetActive (true);
		Time.timeScale = 0;
	} 
	public void resumeGame(){
		pauseMenu.SetActive (false);
		Time.timeScale = 1;
	}
	public void restartGame(){
		AdInitializer.ShowGamePlayStartAdd ();
		Application.LoadLevel (Application.loadedLevel);
	}   
	public void levelFailed(){
		levelFailedMenu.SetActive (true);
		AdInitializer.ShowGameFaillScreenAdd ();
		Time.timeScale = 0; 
	}  
	public void levelComplete(){  
		levelCompleteMenu.SetActive (true);
		unlockLevels (PlayerPositionManager.currentLevel);
		AdInitializer.ShowGameCompleteScreenAdd ();
		Time.timeScale = 0;
	}


	/// <summary>
	/// Finishing level n (0-based) unlocks the key for the next level, e.g. 0 sets levelTwo to 1;
	/// numbers outside 0–8 write nothing.
	/// </summary>
	void unlockLevels(int number){
		switch (number) {
		case 0:
			PlayerPrefs.SetInt ("levelTwo", 1);
			break;    
		case 1:
			PlayerPrefs.SetInt ("levelThere", 1);
			break;
		case 2:
			PlayerPrefs.SetInt ("levelFour", 1);
			break;
		case 3:
			PlayerPrefs.SetInt ("levelFive", 1);
			break;
		case 4:
			PlayerPrefs.SetInt ("levelSix", 1);
			break;
		case 5:
			PlayerPrefs.SetInt ("levelSeven", 1);
			break;
		case 6:
			PlayerPrefs.SetInt ("levelEight", 1);
			break;
		case 7:
			PlayerPrefs.SetInt ("levelNine", 1);
			break;
		case 8:
			PlayerPrefs.SetInt ("levelTen", 1);
			break;
		}
	}


	/// <summary>
	/// LoadLevel takes effect after this frame, so the wrap below still runs before the next scene
	/// reads currentLevel; Random.Range with ints excludes 10, giving 0–9.
	/// </summary>
	public void nextLevel(){
			
		unlockLevels (PlayerPositionManager.currentLevel);
		PlayerPositionManager.currentLevel++;
		Application.LoadLevel ("loading");
		if (PlayerPositionManager.currentLevel > 9) {
			PlayerPositionManager.currentLevel = UnityEngine.Random.Range (0, 10);
		}
		
	}


	public void backToMain(){
		AdInitializer.ShowBackToMainMenuScreenAdd();
		Debug.Log("back to main menu ad");
		Application.LoadLevel ("MainMenu");
	}  



	

}
