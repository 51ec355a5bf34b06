/*
 * Grows a health image's x scale by 0.03 on every trigger entry, for any collider, and reports
 * level failure once the scale reaches 2.
 */
using UnityEngine;

public class HealthHandlerScript : MonoBehaviour {

	public GameObject image;
	GameManager mGameManager;
	// Use this for initialization
	void Start () {
		mGameManager = FindObjectOfType<GameManager> ();
	
	}



	void OnTriggerEnter(Collider col){


		Vector3 localScale = image.transform.localScale;

		localScale = new Vector3(localScale.x+0.03f, localScale.y , localScale.z);

		Debug.Log ("health of player scale is "+ localScale.x);
		
		image.transform.localScale = localScale;

		// From a start scale of 1.0 this takes 34 entries, since 33 only reach 1.99.
		if (localScale.x >= 2.0f) {
			Debug.Log ("player is killed");
			mGameManager.levelFailed();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
