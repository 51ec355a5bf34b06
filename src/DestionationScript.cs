/*
 * Ends the level when the player reaches this trigger. A splash screen shows, and 0.9 s later show
 * hides it, activates destination, disables this object and calls GameManager.levelComplete.
 */
using UnityEngine;

public class DestionationScript : MonoBehaviour
{
    public GameObject destination, player;
    public GameManager gm;
    public GameObject splashScreen;

    // Use this for initialization
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("MyPlayer");
        gm = FindObjectOfType<GameManager>();
    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerEnter(Collider other)
    {
        // Either tag counts, while player itself is looked up once by the MyPlayer tag in Start.
        if (other.CompareTag("MyPlayer") || other.CompareTag("Player") )
        {
            splashScreen.gameObject.SetActive(true);
            Invoke("show", 0.9f);
            player.transform.GetChild(8).transform.GetChild(6).transform.GetChild(0).gameObject.SetActive(false);
            Debug.Log("level Complete");
        }
    }
    void show()

    {
        splashScreen.gameObject.SetActive(false);
        destination.gameObject.SetActive(true);
        gameObject.SetActive(false);
        gm.levelComplete();
    }

}
