/*
 * Shows a broken-camera object and then a password hint when the player punches into this trigger.
 * On a MyPlayer entry while the character's Animator has isPunchLF set, camBroken appears. 1.5 s
 * later PasswordShowing swaps it for passwordHint, and 1.5 s after that PasswordShowingEnd hides
 * the hint.
 */
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;

public class CamDisable : MonoBehaviour
{
    public GameObject camBroken;
    public GameObject passwordHint;
    ThirdPersonCharacter thirdpersonCh;
    // Use this for initialization
    void Start()
    {
        camBroken.SetActive(false);
        passwordHint.SetActive(false);
        // Looked up once here; OnTriggerEnter reads its Animator on each player entry.
        thirdpersonCh = FindObjectOfType<ThirdPersonCharacter>();
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.CompareTag("MyPlayer"))
        {
            Debug.Log("collision is detected on moveeeeee");

            // Only a punch already in progress at the moment of entry counts; walking into the
            // trigger shows nothing.
            if (thirdpersonCh.GetComponent<Animator>().GetBool("isPunchLF") == true)
            {
                Debug.Log("collision is detected");
                camBroken.SetActive(true);
                Invoke("PasswordShowing", 1.5f);
            }
        }
        else
        {
            return;
        }
    }
    void PasswordShowing()
    {
        camBroken.SetActive(false);
        passwordHint.SetActive(true);
        Debug.Log("password is showing");
        Invoke("PasswordShowingEnd", 1.5f);
    }
    void PasswordShowingEnd()
    {
        passwordHint.SetActive(false);
        Debug.Log("password is not showing now showing");
    }


    // Update is called once per frame
    void Update()
    {

    }
}
