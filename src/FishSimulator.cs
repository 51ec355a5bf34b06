/*
 * Drives a player-controlled fish through its Rigidbody. Update reads W/A/S/D, the up arrow and
 * Space, or the UI calls ForwardButtonDown/Up and ToggleBoost, turns them into yaw and pitch
 * rotation, and sets the velocity along the local right axis from a ramped swim speed times a
 * ramped boost factor. A two-value state marks the fish as at the surface (gravity on) or
 * underwater (gravity off), and the Test... methods switch it from water-collider contact and
 * input. EatPrey attaches prey to MouthJoint and holds the Attack flag until DoneAttack destroys
 * it. Health drains every LateUpdate, and IncrementHealthBy refills it up to MaxHealth.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;




public class FishSimulator : MonoBehaviour 
{

	/// <summary>
	/// Selects gravity: WaterSurface runs with Rigidbody gravity on and UnderWater with it off, and
	/// Update counts the time spent in whichever state is current.
	/// </summary>
	enum FishState {
		WaterSurface, 
		UnderWater
	}

	/// <summary>
	/// Read from PlayerPrefs in Start; GetInt yields 0 when the key is absent.
	/// </summary>
	private int LevNO;
	private int LockedFrom;


	FishState CurrentState = FishState.WaterSurface;

	public float UnderRotationSpeed = 0.01f;

	/// <summary>
	/// Upper bound on CurrentVelocity in units per second; SwimAcceleration sets how fast speed
	/// ramps up while forward is held and, equally, how fast it ramps down when forward is
	/// released.
	/// </summary>
	public float SwimMaxVelocity = 5;
	public float SwimAcceleration = 5;

	/// <summary>
	/// Base swim speed, kept in the range [0, SwimMaxVelocity] by Update.
	/// </summary>
	private float CurrentVelocity;

	/// <summary>
	/// Multiplier on swim speed, kept in the range [1, BoostMaxValue]; with the defaults it rises
	/// from 1 to 1.5 in 0.5 s of boost at BoostAcceleration 1.
	/// </summary>
	private float BoostCurrentValue = 1;
	public float BoostMaxValue = 1.5f;
	public float BoostAcceleration = 1;

	/// <summary>
	/// Seconds spent in the current state; each counter resets to 0 while the other state is
	/// active.
	/// </summary>
	private float TimeOnSurface;
	private float TimeInWater;

	private Rigidbody rigid;

	/// <summary>
	/// Held-key flags, set on key down and cleared on key up in Update; keyPressedArrowForward is
	/// also driven by the UI forward button.
	/// </summary>
	private bool keyPressedW;
	private bool keyPressedA;
	private bool keyPressedS;
	private bool keyPressedD;
	private  bool keyPressedArrowForward;
	private bool keyPressedBoost;
 
	/// <summary>
	/// RotateUp and RotateLeft are -1, 0 or 1 and feed transform.Rotate every frame, so turning is
	/// a fixed number of degrees per frame, not per second.
	/// </summary>
	private float RotateUp;
	private float RotateLeft;
	private float Forward;

	public GameObject MouthJoint;

	/// <summary>
	/// CurrentHealth drains by HealthStarvingSpeed per second in LateUpdate; MaxHealth caps it only
	/// when health is added, and no lower bound is applied here.
	/// </summary>
	public float MaxHealth = 100;
	public float CurrentHealth = 100;
	public float HealthStarvingSpeed = 0.1f;


	public Animator AnimationController;

	/// <summary>
	/// Prey currently held in the mouth; while it is non-null, EatPrey takes no new prey, and
	/// DoneAttack clears it.
	/// </summary>
	public GameObject AttackedPrey;

	public GameObject BloodDefault;

	/// <summary>
	/// When true, TestPlayerStateOnWaterTopNotColliding forces the fish back to the surface state
	/// before checking any other case.
	/// </summary>
	private bool WaterUpColliding = false;

	public GameObject ManualAttackButton;

	void Start()
	{
	
		LevNO = PlayerPrefs.GetInt ("LevNo");
		LockedFrom = PlayerPrefs.GetInt ("LockedFrom");
	
		rigid=GetComponent<Rigidbody>();

		// Falls back to an Animator on the same object when none was assigned in the editor.
		if(AnimationController == null)
		{
			AnimationController = GetComponent<Animator>();
		}

	}


	public void ForwardButtonDown()
	{
		keyPressedArrowForward=  true;
	}


	/// <summary>
	/// Adds value and clamps the result at MaxHealth; a negative value lowers health with no floor.
	/// </summary>
	public void IncrementHealthBy(float value)
	{
		CurrentHealth += value;

		if(CurrentHealth > MaxHealth)
		{
			CurrentHealth = MaxHealth;
		}
	
	}


	/// <summary>
	/// The Attack bool doubles as a lock: while it is set, further presses do nothing, and
	/// DoneManualAttack clears it one second later.
	/// </summary>
	public void ManualAttackButtonPressed()
	{

		if(AnimationController.GetBool("Attack"))
		{
			return;
		}

		AnimationController.SetBool("Attack",true);

		Invoke("DoneManualAttack",1);
	}



	/// <summary>
	/// EatPreyFinally cancels this pending call, so its own two-second DoneAttack decides when
	/// Attack turns off.
	/// </summary>
	public void DoneManualAttack()
	{

		AnimationController.SetBool("Attack",false);

		if(AttackedPrey != null)
		{
		}


	}


	public void DisableManualAttack()
	{

		ManualAttackButton.SetActive (false);

	}


	public void EnableManualAttack(){
	
		ManualAttackButton.SetActive (true);
	
	
	}

	/// <summary>
	/// Sends DeathCall with the prey to this object's components, hides the attack button, adds 10
	/// health, then attaches the prey to the mouth.
	/// </summary>
	public void EatPreyFinally(GameObject P)
	{

		gameObject.SendMessage("DeathCall",P);
		Debug.Log ("Eat prey Inside");

		DisableManualAttack();


		if(IsInvoking ("DoneManualAttack"))
		{

			CancelInvoke("DoneManualAttack");
		}

		IncrementHealthBy(10);

		// Reparenting first makes the rotation, position and scale below relative to MouthJoint.
		P.transform.parent = MouthJoint.transform;

		P.transform.localEulerAngles = new Vector3 (0, 0, 90);

		P.transform.localPosition = new Vector3 (-0.0122f, 0.0143f, 0.0133f);

		// Shrinks the prey to 80% of its current local scale on each axis, e.g. 1 becomes 0.8.
		P.transform.localScale = new Vector3 (P.transform.localScale.x * 0.8f, P.transform.localScale.y * 0.8f, P.transform.localScale.z * 0.8f);

		AttackedPrey = P;


		if (BloodDefault != null) {
		}


		// Attack is set again and held for two seconds, until DoneAttack destroys the prey.
		AnimationController.SetBool("Attack",true);

		Invoke("DoneAttack",2);


	}


	void AttackingFishLevController()
	{

	}


	/// <summary>
	/// Accepts new prey only when none is held; otherwise the call only logs.
	/// </summary>
	public void EatPrey(GameObject P)
	{
		Debug.Log ("Eat prey");

		if(AttackedPrey == null)
		{
			EatPreyFinally(P);


			return;
		}

	}



	/// <summary>
	/// Clearing AttackedPrey after Destroy lets EatPrey accept the next prey.
	/// </summary>
	public void DoneAttack()
	{

		AnimationController.SetBool("Attack",false);

		Destroy(AttackedPrey);

		AttackedPrey = null;


	}


	public void ForwardButtonUp()
	{
		keyPressedArrowForward=  false;
	}


	void ChangeFishStateFromWaterSurfaceToUnderWater()
	{
	
		CurrentState = FishState.UnderWater;
		rigid.useGravity = false;
	
	}


	void TestPlayerStateOnWaterUpCollission()
	{

		WaterUpColliding = true;
	
	}	


	void TestPlayerStateOnWaterUpNotColliding()
	{

		WaterUpColliding = false;
	
	}	


	void ChangeFishStateFromUnderWaterToWaterSurface()
	{
		CurrentState = FishState.WaterSurface;
		rigid.useGravity = true;

	}


	/// <summary>
	/// Contact with the upper water collider wins and forces the surface state; otherwise a fish at
	/// the surface dives when pitched down (S held, RotateUp -1) while forward is held.
	/// </summary>
	void TestPlayerStateOnWaterTopNotColliding()
	{


		if(WaterUpColliding == true)
		{
			Debug.Log ("Log 2.0");
			ChangeFishStateFromUnderWaterToWaterSurface();

			return;
		}

		if(CurrentState == FishState.WaterSurface && RotateUp < 0 && keyPressedArrowForward  == true)
		{
			Debug.Log ("Log 2.1");
			ChangeFishStateFromWaterSurfaceToUnderWater();
			return;
		}

	
	}

	/// <summary>
	/// At the surface, S with forward dives; underwater, forward without S (RotateUp 0 or 1) brings
	/// the fish back to the surface.
	/// </summary>
	void TestPlayerStateOnWaterTopCollission()
	{

		if(CurrentState == FishState.WaterSurface && RotateUp < 0 && keyPressedArrowForward  == true)
		{

			ChangeFishStateFromWaterSurfaceToUnderWater();
			return;
		}

		if(CurrentState == FishState.UnderWater && RotateUp >= 0 && keyPressedArrowForward  == true)
		{

					ChangeFishStateFromUnderWaterToWaterSurface();

			return;
		}





	
	}



	/// <summary>
	/// Space also sets and clears this flag directly in Update, so releasing Space turns boost off
	/// whatever the toggle last set.
	/// </summary>
	public void ToggleBoost()
	{

		keyPressedBoost = !keyPressedBoost;

	
	}



	/// <summary>
	/// Drain runs after every Update each frame; at 0.1 per second, health of 100 lasts 1000 s
	/// without eating.
	/// </summary>
	void LateUpdate()
	{

		CurrentHealth -= HealthStarvingSpeed * Time.deltaTime;

	
	}


	void Update()
	{

		if(CurrentState == FishState.WaterSurface)
		{
			TimeOnSurface += Time.deltaTime;
		}
		else{
			TimeOnSurface = 0;
		}

		if(CurrentState == FishState.UnderWater)
		{
			TimeInWater += Time.deltaTime;
		}
		else{
			TimeInWater = 0;
		}




		// GetKeyDown and GetKeyUp fire only on the frame of the change, so these flags hold the
		// pressed state between the two edges.
		if(Input.GetKeyDown(KeyCode.W))
			keyPressedW = true;
		if(Input.GetKeyDown(KeyCode.A))
			keyPressedA = true;
		if(Input.GetKeyDown(KeyCode.S))
			keyPressedS = true;
		if(Input.GetKeyDown(KeyCode.D))
			keyPressedD = true;
		if(Input.GetKeyDown(KeyCode.UpArrow))
			ForwardButtonDown();
		if(Input.GetKeyDown (KeyCode.Space))
			keyPressedBoost=true;


		if(Input.GetKeyUp (KeyCode.W))
			keyPressedW = false;
		if(Input.GetKeyUp (KeyCode.A))
			keyPressedA = false; 
		if(Input.GetKeyUp (KeyCode.S))
			keyPressedS = false;
		if(Input.GetKeyUp (KeyCode.D))
			keyPressedD = false;
		if(Input.GetKeyUp (KeyCode.UpArrow))
			ForwardButtonUp();
		if(Input.GetKeyUp (KeyCode.Space))
			keyPressedBoost=false;



		// Rotation values go back to 0 once both keys of a pair are released.
		if(keyPressedW)
			RotateUp = 1; 
		// S is checked after W, so holding both pitches down (-1); in the same way A wins over D.
		if(keyPressedS)
			RotateUp = -1;

		if(keyPressedD)
			RotateLeft = 1;
		if(keyPressedA)
			RotateLeft = -1;
		
		if(keyPressedArrowForward)
			Forward = 1;

		Debug.Log ("Forward "+Forward);
		Debug.Log ("Input Vector "+RotateLeft);



		if(keyPressedW == false && keyPressedS == false)
		{
			RotateUp = 0;
		}

		if(keyPressedD == false && keyPressedA == false)
		{
			RotateLeft = 0;
		}

		// Rotation about local Z tilts the local right axis, which is the swim direction, up or
		// down; rotation about Y turns it left or right.
		transform.Rotate(new Vector3(0,RotateLeft,RotateUp));


		// With acceleration 5 and maximum 5, holding forward reaches full speed in one second, and
		// releasing stops the fish in one second.
		if(keyPressedArrowForward)
		CurrentVelocity +=  Time.deltaTime * SwimAcceleration;
		else{
			CurrentVelocity -=  Time.deltaTime * SwimAcceleration;
		
		}


		if(CurrentVelocity < 0)
		{
			CurrentVelocity = 0;
		}


		if(CurrentVelocity >  SwimMaxVelocity)
		{
		
			CurrentVelocity = SwimMaxVelocity;
		}



		if(keyPressedBoost)
			BoostCurrentValue +=  Time.deltaTime * BoostAcceleration;
		else{
			BoostCurrentValue -=  Time.deltaTime * BoostAcceleration;
			
		}
				
		
		if(BoostCurrentValue <1)
		{
			BoostCurrentValue = 1;
		}
		
		
		if(BoostCurrentValue >  BoostMaxValue)
		{
			
			BoostCurrentValue = BoostMaxValue;
		}

		// Effective speed, e.g. 5 × 1.5 = 7.5 at full speed and full boost.
		float targetCurrentVelocity = CurrentVelocity * BoostCurrentValue;

		// Velocity is overwritten every frame along the local right axis, so physics only affects
		// motion between updates.
		rigid.velocity= transform.right*targetCurrentVelocity;

		// This force is applied at the next physics step, on top of the velocity just set.
		if(keyPressedArrowForward)
			rigid.AddForce(transform.right*10000);




		// Underwater, an X Euler angle outside ±1 triggers a local rotation by its negative;
		// eulerAngles reports 0 to 360, so a slight tilt one way reads as e.g. 359.
		if(CurrentState == FishState.UnderWater)
		{
		
			if(transform.eulerAngles.x < -1f  || transform.eulerAngles.x >1)
			{
				
				transform.Rotate(new Vector3(transform.eulerAngles.x*-1,0,0));
			}
		
		}




	}

}
