/*
 * Sets up a level from the static currentLevel, which GameManager advances between scenes. Awake
 * shows the punch button and bars. Start sets the enemy count and its label for that level, keeps
 * only the matching levelItems entry and destroys the rest, moves playerHolder to the matching
 * spawn point, and finds the player's ThirdPersonCharacter for Punch. Update copies the static
 * enemiesCount into a text every frame, so any change to it shows up on the next frame.
 */
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;
using UnityEngine.UI;
public class PlayerPositionManager : MonoBehaviour {

	public GameObject[] playerPositions;

	public GameObject[] levelItems;
	
	public GameObject playerHolder;

	/// <summary>
	/// Static, so it survives scene loads and every script reads the same value.
	/// </summary>
	public static int currentLevel;
	public static int enemiesCount = 0;

	public GameObject score;

	public GameObject kickButton;

	public GameObject punchButton;

	public GameObject pBar;
    public GameObject pHealthBar;

	ThirdPersonCharacter thirdpersonCh;

	public GameObject GreenMap;
	public GameObject ShopsMap;

	public int num;

	public Text EnemiesText , TotalEnemies ;

	#region DONOTDELETEME
	
	void Awake() {

		currentLevel = PlayerPositionManager.currentLevel;

		punchButton.SetActive (true);
		pBar.SetActive (true);
        pHealthBar.SetActive(true);
		score.SetActive (false);

	}


	void Update(){

		EnemiesText.text = enemiesCount.ToString ();

	}

	// Use this for initialization
	void Start () {



		// Levels 0–9 map in pairs to counts of 2, 5, 5, 1 and 4, all with GreenMap; any other
		// level leaves the static count and the label as they were.
		if (currentLevel == 0 || currentLevel == 9) {
			enemiesCount = 2;
			TotalEnemies.text = "/2";
			GreenMap.SetActive (true);
			ShopsMap.SetActive (false);

		} 
		if (currentLevel == 1 || currentLevel == 5) {
			enemiesCount = 5;
			TotalEnemies.text = "/5";
			GreenMap.SetActive (true);
			ShopsMap.SetActive (false);

		} 

		if (currentLevel == 2 || currentLevel == 7) {
			enemiesCount = 5;
			TotalEnemies.text = "/5";
			GreenMap.SetActive (true);
			ShopsMap.SetActive (false);
		} 
 
		if (currentLevel == 4 || currentLevel == 6) {  
			enemiesCount = 1;
			TotalEnemies.text = "/1";
			GreenMap.SetActive (true);
			ShopsMap.SetActive (false);
		} 

		if (currentLevel == 3 || currentLevel == 8) {
			enemiesCount = 4;
			TotalEnemies.text = "/4";
			GreenMap.SetActive (true);
			ShopsMap.SetActive (false);

		}
		
		showHideLevelItems (currentLevel);

		if (playerHolder) {
			setPlayerPosition(currentLevel);
		}

		// Requires an object tagged MyPlayer carrying a ThirdPersonCharacter;
		// FindGameObjectWithTag returns null when there is none.
		thirdpersonCh = GameObject.FindGameObjectWithTag ("MyPlayer").GetComponent<ThirdPersonCharacter> ();

	}

	public void Punch(){
		thirdpersonCh.Punching ();
	}
	
	/// <summary>
	/// The matching item is activated and every other one is destroyed rather than hidden; if num
	/// has no entry, all are destroyed.
	/// </summary>
	void showHideLevelItems(int num){
		for (int i = 0; i < levelItems.Length; i++) {
			if (i == num) {
				levelItems[i].SetActive(true);
			}else{
				Destroy(levelItems[i]);
			}
		}
	}
	
	/// <summary>
	/// Spawn points other than num are deactivated; if num has no entry, playerHolder stays where
	/// it is and all points are hidden.
	/// </summary>
	void setPlayerPosition(int num){
		for (int i = 0; i < playerPositions.Length; i++) {
			if (i==num) {
				Debug.Log ("Player positon" + num);
				playerHolder.transform.position = playerPositions[i].transform.position;
				playerHolder.transform.rotation = playerPositions [i].transform.rotation;
				
			} else {
				playerPositions[i].SetActive(false);
			}
		}
	}


	#endregion




}
