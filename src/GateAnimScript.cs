/*
 * Plays the gate slider's Animation once when the MyPlayer-tagged object enters this trigger, then
 * deactivates this trigger object when the player leaves, so it fires once.
 */
using UnityEngine;

public class GateAnimScript : MonoBehaviour {

	public GameObject gateSlider;

	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.CompareTag("MyPlayer")){

			gateSlider.GetComponent<Animation>().Play();
			gateSlider.GetComponent<Animation>().wrapMode = WrapMode.Once;
			Debug.Log (" gate is on now.");
		}
	}
	void OnTriggerExit(Collider col)
	{
		if(col.gameObject.CompareTag ("MyPlayer"))
		{
			this.gameObject.SetActive(false);
			Debug.Log (" gate is closed now.");

		}  
	}  

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
