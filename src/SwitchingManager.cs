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

	}

	/// <summary>
	/// The car system is still active when hideCarBTN runs, so its active check skips hiding the
	/// buttons.
	/// </summary>
	public void exitCar(){
		hideCarBTN();
		carSystem.SetActive (false);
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
