/*
 * Runs a melee enemy fighting the player character. Within mindistance of tpc, each Update queues
 * a punch two seconds ahead, drives the enemy's punch and hit flags and the player's
 * playerReaction flag, and faces player1. While the enemy's punch flag is on, HealthDec grows the
 * player's health-bar scale toward 2, where GameManager.levelFailed is called. A player punch
 * cancels the enemy punch and plays its hit. The static ThirdPersonCharacter.HulkJumped blocks
 * punching and, once per punch cycle (guarded by flag), starts a jump reaction a second later.
 */
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;
using UnityEngine.UI;
public class PlayerHandler : MonoBehaviour {

	public GameObject player1;

	public Animator playerAnim;

	public Animator MyPlayerAnim;

	public ThirdPersonCharacter tpc;
	public GameObject parentobj;
	public float mindistance;
	public float distt;
	int cont=0;
	public GameObject PlayerHealthBar;
	GameManager mGameManager;

	/// <summary>
	/// Added to the bar's x scale on each call; HealthDec runs every frame of an enemy punch, so
	/// going from 1 to 2 takes about 1667 frames.
	/// </summary>
	public float playerHealthScaleFactor = 0.0006f;
	
    // Use this for initialization
	void Start () {
		Debug.Log ("What is tpc");
		Debug.Log("What is tpc" + tpc);
		parentobj=GameObject.FindGameObjectWithTag("Check");
		mGameManager = FindObjectOfType<GameManager> ();
		playerAnim=GetComponent<Animator>();
	}
	  
	/// <summary>
	/// Lets the HulkJumped branch run once until startPunchOnEnemy re-arms it.
	/// </summary>
	bool flag=true;
    /// <summary>
    /// The clamp lets the check reach exactly 2, e.g. 1.9998 + 0.0006 becomes 2 and calls
    /// levelFailed, which repeats on every later call.
    /// </summary>
    public void HealthDec()
    {
        Vector3 localScale = PlayerHealthBar.transform.localScale;
        float localScalex = localScale.x + playerHealthScaleFactor;

		if (localScalex > 2.0f) {
			localScalex = 2f;
		}

        localScale = new Vector3(localScalex, localScale.y, localScale.z);

        PlayerHealthBar.transform.localScale = localScale;


        if (localScale.x >= 2.0f)
        {
            Debug.Log("player is killed");
            mGameManager.levelFailed();

        }
    }

    public void DramaKhatam()
    {

    }

	public void DestroyPlayer(){
		this.gameObject.SetActive (false);     
	}

	void Update () {

		// Distance is measured to tpc's transform, while LookAt below targets player1.
		distt = Vector3.Distance (tpc.transform.position, transform.position);


				if (distt <= mindistance) {

					Debug.Log ("Ready to fight check");				



					// IsInvoking keeps one delayed punch start queued at a time.
					if (!ThirdPersonCharacter.HulkJumped) {
						
						if (!IsInvoking ("startPunchOnEnemy")) {
							Invoke ("startPunchOnEnemy", 2.0f);
						}

					} else {
						
						playerAnim.SetBool("isPunching",false);

					}

					// These flags are cleared every frame in range, so isHit set below lasts only
					// until the next frame.
					playerAnim.SetBool ("IsComboReaction", false);
					playerAnim.SetBool ("isHit", false);
					Debug.Log ("tpc punching " + tpc.isPunching);
					// Damage is applied every frame while the punch flag stays on and time runs
					// (Update goes on at time scale 0), not once per hit.
					if (playerAnim.GetBool ("isPunching") && Time.timeScale > 0) {
						HealthDec ();
						MyPlayerAnim.SetBool ("playerReaction", true);
					} if (!playerAnim.GetBool ("isPunching")) {
						MyPlayerAnim.SetBool ("playerReaction", false);
					} if (playerAnim.GetBool ("isDead")) {
						MyPlayerAnim.SetBool ("playerReaction", false);
					} if (tpc.isPunching) {
						MyPlayerAnim.SetBool ("playerReaction", false);
						playerAnim.SetBool ("isHit", true);

						playerAnim.SetBool ("isPunching", false);
						playerAnim.SetBool ("IsComboReaction", false);
					} 
					if (ThirdPersonCharacter.HulkJumped && flag) {

						Debug.Log ("in the hulk animation");
						flag = false;
						playerAnim.SetBool ("isPunching", false);
						playerAnim.SetBool ("isHit", false);
						Invoke ("startReaction", 1f);
					}
					transform.LookAt (player1.gameObject.transform);
				} else if (distt <= (mindistance + 10) && ThirdPersonCharacter.HulkJumped == true) {
				 Debug.Log ("in the hulk animation");
			}
		
		} 


	/// <summary>
	/// Runs two seconds after being queued in Update; it also re-arms flag for the next HulkJumped
	/// reaction.
	/// </summary>
	public void startPunchOnEnemy(){
		Debug.Log ("punching start on enemy after 3 sec");
		playerAnim.SetBool("isPunching",true); 
        playerAnim.SetBool("isJumpReaction", false);
		flag = true;
	}

    void startReaction()
    {
        playerAnim.SetBool("isJumpReaction", true);
    }

}
