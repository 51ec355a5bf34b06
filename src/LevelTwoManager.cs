/*
 * When the MyPlayer-tagged object enters the trigger, shows an input field and a button. The
 * button's GetPasswordHere compares the typed text with a fixed code, completing the level on a
 * match and failing it otherwise, then hides both.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelTwoManager : MonoBehaviour {

	private GameManager nGameManager ;
	public GameObject mainInputField;
	public GameObject enterButton;
	private string pasText;

	// Use this for initialization
	void Awake(){

	}

	void Start(){
		enterButton.SetActive (false);
		nGameManager = FindObjectOfType<GameManager> ();
		mainInputField.SetActive (false);
	}

	void OnTriggerEnter(Collider col){
		
		if (col.gameObject.CompareTag ("MyPlayer")) { 
			Debug.Log ("enter ur pwd now");
			mainInputField.SetActive (true);
			enterButton.SetActive (true);
		}else{return;}
		
	}  

	public void GetPasswordHere(){
		Debug.Log ("in GetPasswordHere");
			pasText = mainInputField.GetComponent<InputField>().text;
		Debug.Log ("vlaue is "+ pasText);
		// Exact string comparison: extra spaces or any other difference counts as a failure.
		if (pasText == "02807") {
			nGameManager.levelComplete();
	
		}else{
			nGameManager.levelFailed();

		}
		mainInputField.SetActive (false);
		enterButton.SetActive (false);
	
	}
	
	

	// Update is called once per frame
	void Update () {

	}
	
}
