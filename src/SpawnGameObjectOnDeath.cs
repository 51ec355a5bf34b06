using UnityEngine;

/// <summary>
/// DeathHandler is called by name through a message; it spawns Prefab at this pose and shows the
/// password hint.
/// </summary>
public class SpawnGameObjectOnDeath : MonoBehaviour {
	
	public GameObject Prefab;
	public GameObject pwdText;
	// Use this for initialization
	void Start () {

		pwdText.SetActive (false);

	}
	
	void DeathHandler()
	{
		Instantiate(Prefab,transform.position,transform.rotation);
		pwdText.SetActive (true);

	}

	// Update is called once per frame
	void Update () {
	
	}
}
