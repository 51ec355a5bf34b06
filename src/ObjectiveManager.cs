/*
 * Shows the objective for the current level at scene start: Awake hides the menu and reads the
 * shared PlayerPositionManager.currentLevel, Start fills in the text and shows the menu, and ready
 * hides it again.
 */
using UnityEngine;
using UnityEngine.UI;
public class ObjectiveManager : MonoBehaviour {
	public GameObject objectiveMenu;
	public Text objectiveTEXT;
	public GameObject flyConvertionAnim;

	int number;

	void Awake()
	{

		objectiveMenu.SetActive (false); 
		// Read in Awake, so it holds whatever value the previous scene left in the static.
		number = PlayerPositionManager.currentLevel; 

	}
	void Start () {
	
		latecall ();

	}

	void latecall()
	{
		levelObjectiveSetter (number); 
		objectiveMenu.SetActive (true); 

	}

	public void ready(){
		objectiveMenu.SetActive (false); 
	}

	void canFlyConvertion(){
		flyConvertionAnim.gameObject.SetActive (false);



	}

	/// <summary>
	/// Levels 0–9 each get a line; any other number leaves the text as set in the editor.
	/// </summary>
	public void levelObjectiveSetter(int levelNumber){
		switch (levelNumber) {
		case 0:
			objectiveTEXT.text = "Kill the Gaurds To Enter in the Camp." ; 
			break;     
		case 1:
			objectiveTEXT.text = "enter the camp through gate Finish All The Soldiers and Then The Big Mosnter."; 
			break;
		case 2:
			objectiveTEXT.text = "Kill the Soldiers and Snatch car to reach the final destination."; 
			break;
		case 3:
			objectiveTEXT.text = "Finish All The Soldiers and Then The Big Mutant.";
			break; 
		case 4:    
			objectiveTEXT.text = "Kill the Wolverine.";   
			break; 
		case 5: 
			objectiveTEXT.text = "enter the camp through gate Finish All The Soldiers and Then The Mosnter.";
			break; 
		case 6:    
			objectiveTEXT.text = "finish the enemy.";
			break;
		case 7:     
			objectiveTEXT.text = "Kill the Soldiers and Snatch car to reach the final destination.";
			break; 
		case 8:  
			objectiveTEXT.text = "kill All The Soldiers and Then The Big Fish.";
			break;
		case 9: 
			objectiveTEXT.text = "finish the enemies to get succeed.";
			break;


		}
	}
}
