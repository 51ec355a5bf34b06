/*
 * A one-shot trigger: when an object tagged MyPlayer or Player enters, it hides the source arrow,
 * deactivates itself and shows a splash screen. After 0.9 s, show hides the splash, activates a
 * fixed nested child of the player and reveals the destination.
 */
using UnityEngine;

public class ShowLevelObjects : MonoBehaviour {

	public GameObject charactermale;

	public GameObject player;

	public GameObject Destination;
	public GameObject sourceArrow;
	public GameObject splashScreen;
	// Use this for initialization
	void Start () {

		player = GameObject.FindGameObjectWithTag ("MyPlayer");
	}
	
	// Update is called once per frame
	void Update () {

	}


	void OnTriggerEnter(Collider other)
	{

		if (other.CompareTag ("MyPlayer") || other.CompareTag("Player")) {

			sourceArrow.gameObject.SetActive (false);
			Debug.Log ("here");
			gameObject.SetActive (false);
			// The child indexes 8, 6 and 0 require that exact hierarchy under the player; GetChild
			// throws when an index is out of range.
			Debug.Log ("asfd" + player.transform.GetChild (8).transform.GetChild (6).transform.GetChild(0));
			splashScreen.gameObject.SetActive(true);
			Invoke("show",0.9f);

		}

	}

	void show()
	{
		splashScreen.gameObject.SetActive(false);
		player.transform.GetChild (8).transform.GetChild (6).transform.GetChild(0).gameObject.SetActive (true);
		Destination.gameObject.SetActive (true);
	}
}
