using UnityEngine;

/// <summary>
/// Completion trigger: the player touching it finishes the level.
/// </summary>
public class LevelThreeManager : MonoBehaviour {

	private GameManager mGameManager ;
	// Use this for initialization
	void Awake(){


	}

	void Start(){
		mGameManager = FindObjectOfType<GameManager> ();
	}
	

	void OnTriggerEnter(Collider col){

		if (col.gameObject.CompareTag ("MyPlayer")) {

			mGameManager.levelComplete();
		}else{return;}

	}

	// Update is called once per frame
	void Update () {

	}

}
