/*
 * Grows imageBar's x scale by 0.2 on each trigger entry from any collider, and disables this
 * object once x reaches 2.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class DestroyPlayer : MonoBehaviour
{
    public GameObject imageBar;
    // Use this for initialization
    void Start()
    {
        GameObject thisGangster = GameObject.FindGameObjectWithTag("Fight");
    }

    void OnTriggerEnter(Collider col)
    {
        Vector3 scaleVector=imageBar.transform.localScale;
        scaleVector = new Vector3(scaleVector.x + 0.2f, scaleVector.y, scaleVector.z);
        Debug.Log("health of gangster scale is "+scaleVector.x);
        imageBar.transform.localScale = scaleVector;
        // From an x scale of 0 this takes about ten entries; nothing here resets the bar.
        if(scaleVector.x >= 2)
        {
            Debug.Log("gangster is killed");
            gameObject.SetActive(false);
        }
      
    }
    


    // Update is called once per frame
    void Update()
    {

    }
}
