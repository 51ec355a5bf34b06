/*
 * Applies the player's punches and jumps to nearby enemies. Update fills Enemy once with every
 * PlayerHandler in the scene. Each frame it either schedules one JumpHitOnEnemy 1.5 s after
 * ThirdPersonCharacter.HulkJumped is set, or repeats TestPunchHitOnEnemy every 0.5 s while the
 * character is punching. A punch damages each enemy within mindistance of Player 0.8 s later; a
 * jump reaches mindistance + 5 and calls JumpDamage at once.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.Characters.ThirdPerson;

public class EnemyScriptController : MonoBehaviour
{
    PlayerHandler pPlayerHandler;

    public GameObject Player;
    public PlayerHandler[] Enemy;
    public float mindistance;
    public GameObject GangsterHealthBar;
    GameObject tp;
    public ThirdPersonCharacter thirdperson;

    public int killmannumber;
    /// <summary>
    /// Stops JumpHitOnEnemy from being scheduled again while one is pending; it goes false when
    /// scheduled and back to true after the hit runs.
    /// </summary>
    bool flag = true;
    // Use this for initialization
    void Start()
    {
        // Setting this to null makes the first Update search for all PlayerHandler objects; the
        // list is not refreshed afterwards.
        Enemy = null;
        tp = GameObject.FindGameObjectWithTag("MyPlayer");

    }
    public void KiDramaAeYaar()
    {
        Debug.Log("Ki drama ae yaaar :/ ");
        Vector3 scaleVector = GangsterHealthBar.transform.localScale;
        scaleVector = new Vector3(scaleVector.x + 0.03f, scaleVector.y, scaleVector.z);
        GangsterHealthBar.transform.localScale = scaleVector;
        // The bar grows by 0.03 per call, so from x = 1 it takes about 34 calls to reach 2, and
        // each call at or past 2 schedules another EnemyEnd.
        if (scaleVector.x >= 2.0f)
        {
            for (int i = 0; i < Enemy.Length; i++)
            {
                if (i == killmannumber)
                {
                    Enemy[i].gameObject.GetComponent<Animator>().SetBool("IsComboReaction", true);
                    Debug.Log("reaction is true..........");
                    Invoke("EnemyEnd", 10f);
                }
            }
        }
    }
    public void EnemyEnd()
    {
        for (int i = 0; i < Enemy.Length; i++)
        {
            if (i == killmannumber)
            {
                Enemy[i].gameObject.SetActive(false);
                Debug.Log("enemyy killed" + i);
            }
        }
    }
   
    void TestPunchHitOnEnemy()
    {
        Debug.Log("Test Distance From All Enemies And Decrement Health Accordingly");
        for (int i = 0; i < Enemy.Length; i++)
        {
            // Skips enemies that have been destroyed, because Unity compares destroyed objects as
            // equal to null.
            if (Enemy[i] != null)
            {
                Debug.Log("TestPunchHitOnEnemy is called");
                var d = Vector3.Distance(Player.transform.position, Enemy[i].gameObject.transform.position);
                Debug.Log("What is D " + d);
                Debug.Log("the minimum distance is : " + mindistance);
                if (d < mindistance)
                {
                     Debug.Log("Try To Attack Enemy GO " + Enemy[i].gameObject.name);
                    Debug.Log("i m hereeeeeeeeeeee in TestPunchHitOnEnemy");
                  // Damage lands 0.8 s after the distance check, so it still applies if the enemy
                  // has moved away by then.
                  StartCoroutine(damageEnemy(Enemy[i], 0.8f));
                }
            }
        }
    }
    IEnumerator damageEnemy(PlayerHandler enemy, float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        enemy.gameObject.GetComponent<EnemyHealthManager>().Damage();
    }
    void JumpHitOnEnemy()
    {
        Debug.Log("Test Distance From All Enemies And Decrement Health Accordingly");
        for (int i = 0; i < Enemy.Length; i++)
        {
            if (Enemy[i] != null)
            {
                Debug.Log("TestJumpHitOnEnemy is called");
                var d = Vector3.Distance(Player.transform.position, Enemy[i].gameObject.transform.position);
                Debug.Log("What is D " + d);
                Debug.Log("the minimum distance is : " + mindistance);
                if (d < mindistance+5)
                {
                    Debug.Log("Try To Attack Enemy GO " + Enemy[i].gameObject.name);
                    Debug.Log("i m hereeeeeeeeeeee in TestPunchHitOnEnemy");
                    Enemy[i].gameObject.GetComponent<EnemyHealthManager>().JumpDamage();
                }
            }
        }
        // Clearing the static flag and flag together lets the next jump schedule a new hit.
        ThirdPersonCharacter.HulkJumped = false;
        flag = true;
    }
    // Update is called once per frame
    void Update()
    {
        if (Enemy == null)
        {
            Enemy = FindObjectsOfType<PlayerHandler>();
        }

        if (ThirdPersonCharacter.HulkJumped && flag)
        {
            Debug.Log("in the jumping check");
            Invoke("JumpHitOnEnemy", 1.5f);
            flag = false;
        }
        else if (thirdperson.isPunching)
        {
            Debug.Log("inside enemy script controller damage method calling");
            // Only the first object tagged Enemy is used here, to turn this object toward it when
            // it is in range.
            if (GameObject.FindGameObjectWithTag("Enemy") != null)
            {
                var d = Vector3.Distance(Player.transform.position, GameObject.FindGameObjectWithTag("Enemy").transform.position);
                if (d < mindistance)
                {
                    transform.LookAt(GameObject.FindGameObjectWithTag("Enemy").transform);
                    Debug.Log("enemy script controller update function");
                }
            }
            // IsInvoking keeps a single repeating punch check alive while the punch lasts; it is
            // cancelled once a frame sees neither a punch nor a new jump.
            if (!IsInvoking("TestPunchHitOnEnemy"))
            {
                Debug.Log("in the punching check");
                InvokeRepeating("TestPunchHitOnEnemy", 0.5f, 0.5f);
            }
        }
        else
        {
            CancelInvoke("TestPunchHitOnEnemy");
        }
    }
}
