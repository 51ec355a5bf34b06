/*
 * Fails the level 2 s after anything collides with this object by calling GameManager.levelFailed
 * through levelFaild; each collision schedules its own call.
 */
using UnityEngine;

public class Destroyer : MonoBehaviour
{
    private GameManager mGameManager;

    // Use this for initialization 
    void Start()
    {
        mGameManager = FindObjectOfType<GameManager>();

    }

    void levelFaild()
    {
        mGameManager.levelFailed();
    }
    void OnCollisionEnter(Collision col)
    {
            Invoke("levelFaild", 2f);
            Debug.Log("Collision Enter in Destroyer under city");
    }
}
