/*
 * Moves an enemy with a NavMeshAgent. Each frame it feeds the agent's speed to the Animator; once
 * the player is within 15 units, it retags itself Enemy, shows its health bar and chases the
 * player.
 */
using UnityEngine;

public class NavMeshController : MonoBehaviour {

	public GameObject myPlayer;

	public NavMeshAgent Agent;


	private Transform Target;

	PlayerHandler pHandler;
   
    public GameObject healthBar;
	// Use this for initialization 
	void Start () {  
		Target = myPlayer.gameObject.transform;
		pHandler = FindObjectOfType<PlayerHandler> ();
		Agent = GetComponent<NavMeshAgent> ();

	}

	void OnTriggerEnter(Collider col){


		if(col.gameObject.tag == "MyPlayer")
		{

			Debug.Log ("player is in collision with enemy");

	}
	}
		// Update is called once per frame
	void Update () {

		GetComponent<Animator>().SetFloat("Speed", Agent.velocity.magnitude);


		float distt = Vector3.Distance (Target.position, transform.position);
		float movementSpeed =1.5f*Time.deltaTime;


			// The destination is refreshed every frame while in range; outside range the agent
			// keeps its last destination.
			if(distt<15f)
		{
			gameObject.tag = "Enemy";
            healthBar.SetActive(true);

			Agent.SetDestination(Target.transform.position);
		
			}
		
	}


}
