using UnityEngine;

/// <summary>
/// Switches control between car and player and shows or hides the car buttons.
/// </summary>
public class SwitchingManager : MonoBehaviour {

	GameManager mGameManger;

	public GameObject carSystem;
	public GameObject playerSystem;

	public GameObject joyStick;

	public GameObject[] carBTNs;

	void Awake(){
		mGameManger = FindObjectOfType<GameManager> ();
	}

	// Use this for initialization
	void Start () {
	
	}

	public void enterCar(){
		carSystem.SetActive (true);
		playerSystem.SetActive (false);
		joyStick.SetActive (false);
		CarManager.isDriving = true;
		showCarBTN();
	}

	/// <summary>
	/// The car buttons are hidden once the car system is off, as hideCarBTN checks.
	/// </summary>
	public void exitCar(){
		carSystem.SetActive (false);
		hideCarBTN();
		playerSystem.SetActive (true);
		joyStick.SetActive (true);
		CarManager.isDriving = false;
	}

	public void hideCarBTN(){
		if (!carSystem.activeSelf) {
			for (int i=0; i<carBTNs.Length; i++)
			{
				carBTNs[i].SetActive(false);
			}
		}
	}

	public void showCarBTN(){
		if (carSystem.activeSelf) {
			for (int i=0; i<carBTNs.Length; i++)
			{
				carBTNs[i].SetActive(true);
			}
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
