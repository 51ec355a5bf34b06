/*
 * Shows the car enter button while a MyPlayer-tagged collider is inside this trigger. Each frame
 * it shows the exit button whenever the static isDriving flag is true.
 */
using UnityEngine;

public class CarManager : MonoBehaviour {
    public GameObject carEnterBTN,carExitBTN;
    /// <summary>
    /// Static, so every CarManager reads one driving state, which other code can set.
    /// </summary>
    public static bool isDriving = false;
    // Use this for initialization
    void Awake ()
    {
        carEnterBTN.SetActive(false);
        carExitBTN.SetActive(false);
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (isDriving)
        {
            carExitBTN.SetActive(true);
        }
        else
        {
            carExitBTN.SetActive(false);
        }
	}
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.CompareTag("MyPlayer"))
        {
            carEnterBTN.SetActive(true);

        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.CompareTag("MyPlayer"))
        {
            carEnterBTN.SetActive(false);
        }
    }
}
