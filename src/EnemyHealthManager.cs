/*
 * Tracks an enemy's damage through the x scale of GangsterHealthBar, which fills toward 2 with
 * each hit. Damage adds healthScaleFactor and JumpDamage adds 0.7; both clamp the bar at 2 and
 * call Dead once it is full. Dead plays the death animation and lowers
 * PlayerPositionManager.enemiesCount. When no enemies are left, it reports level complete, or on
 * levels 2 and 7 triggers the car converter instead. CurrentHealth is decremented but never
 * decides death.
 */
using UnityEngine;

public class EnemyHealthManager : MonoBehaviour
{
    public float MaxHealth = 100f;
    /// <summary>
    /// Added to the bar's x on each Damage call; at 1.0, a bar starting at 0 fills in two hits.
    /// </summary>
    public float healthScaleFactor = 1.0f;
    public float CurrentHealth;
    public bool isDead;
    public Animator Anim;
    public Animator PlayerAnim;
    public bool isfinal;
    public GameManager gm;
    
    public GameObject BlackOutHandler, GangsterHealthBar, healthBar, LevelCompleteAnim;
    public GameObject[] inactiveObjects;
    /// <summary>
    /// Set by Dead; once it is true, further hits stop growing the bar.
    /// </summary>
    public bool isDeadCharacter;
    public GameObject carConverter;

    // Use this for initialization
    void Start()
    {
        CurrentHealth = MaxHealth;
        Anim = GetComponent<Animator>();
        gm = FindObjectOfType<GameManager>();


    }


    public void PerformDamageReaction()
    {
        Debug.Log("Perform animation reaction here enemy health manager");
        Vector3 scaleVector = GangsterHealthBar.transform.localScale;
        scaleVector = new Vector3(scaleVector.x + 0.2f, scaleVector.y, scaleVector.z);
        GangsterHealthBar.transform.localScale = scaleVector;

    }

    
    public void Damage()
    {
        CurrentHealth -= 20;
        
        if (!isDeadCharacter)
        {
            Vector3 scaleVector = GangsterHealthBar.transform.localScale;
            Debug.Log("scale of x is " + scaleVector.x);
            // The clamp keeps the bar at 2 or less; for example, 1.5 + 1.0 = 2.5 is stored as 2,
            // which also meets the death check below.
            float scaletemp = scaleVector.x + healthScaleFactor;
            if (scaletemp > 2)
            {
                scaletemp = 2;
            }
            scaleVector = new Vector3(scaletemp, scaleVector.y, scaleVector.z);
            GangsterHealthBar.transform.localScale = scaleVector;
            Debug.Log("in enemy health manager damage function"+scaletemp);
        }
        // isDead stops Dead, and the enemy-count decrement, from running a second time.
        if (GangsterHealthBar.transform.localScale.x >= 2 && !isDead)
        {
            Debug.Log("this function is called");
            Dead();
        }
    }
    public void JumpDamage()
    {
        
        CurrentHealth -= 20;
        Debug.Log("in enemy health manager damage function");

        if (!isDeadCharacter)
        {
            Vector3 scaleVector = GangsterHealthBar.transform.localScale;

            float scaletemp1 = scaleVector.x + 0.7f;
            if (scaletemp1 > 2)
            {
                scaletemp1 = 2;
            }
            scaleVector = new Vector3(scaletemp1, scaleVector.y, scaleVector.z);
            GangsterHealthBar.transform.localScale = scaleVector;
            
        }
        if(GangsterHealthBar.transform.localScale.x >= 2 && !isDead)
        {
            Dead();
        }
    }
    void Dead()
    {
        isDeadCharacter = true;
        Debug.Log("Gangster health bar: " + GangsterHealthBar.transform.localScale.x);
        healthBar.SetActive(false);
        isDead=true;
        // Lets other components on this object react to the death; no receiver is required.
        SendMessage("DeathHandler", SendMessageOptions.DontRequireReceiver);
        Anim.SetBool("isDead", true);
        Anim.SetBool("isPunching", false);
        Invoke("DestroyCharacter", 4f);
        // The count is static and shared by all enemies, so the last one to die takes the branch
        // below.
        PlayerPositionManager.enemiesCount--;
        if(PlayerPositionManager.enemiesCount <= 0)
        {
            if(PlayerPositionManager.currentLevel != 2 && PlayerPositionManager.currentLevel != 7 )
            {
                Debug.Log("Showing game complete wndow");
                GameCompleteCalling();
            }
            else if (PlayerPositionManager.currentLevel == 2 || PlayerPositionManager.currentLevel == 7)
            {
                // On these levels, the kill leads to ConvertCar on carConverter after 0.5 s
                // instead of a level-complete call.
                Invoke("convertCar", 0.5f);
            }
        }
    }
    void convertCar()
    {
        carConverter.SendMessage("ConvertCar");
    }
    void DestroyCharacter()
    {
        this.gameObject.SetActive(false);
        // When the object is disabled 4 s after death, the bar's x goes back to 0.
        GangsterHealthBar.transform.localScale = new Vector3(0, 1, 1);
    }
    void GameCompleteCalling()
    {
        // Goes straight to GameCompleteMenu after 1 s, which reports the level complete to
        // GameManager.
        Invoke("GameCompleteMenu", 1f);
    }
    void BlackOutController()
    {
        BlackOutHandler.SetActive(true);
        Invoke("GameComplete", 0.5f);
    }
    void GameComplete()
    {
        Debug.Log("Game Complete method calling");
        for (int i = 0; i < inactiveObjects.Length; i++)
        {
            inactiveObjects[i].SetActive(false);
        }
        Invoke("GameCompleteMenu", 0.5f);
    }
    void GameCompleteMenu()
    {
       
        Debug.Log("level complete");
        gm.levelComplete();
    }
    void DeletingTheEnemy()
    {

    }
   
    void Update()
    {
      
    }
}
