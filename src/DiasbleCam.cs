/*
 * Offers a password input while the player stands in this trigger. An entry by a MyPlayer collider
 * shows passwordButton and fills mainInputField with prompt text, and leaving the trigger hides
 * the button. passWordGet focuses the field for typing.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.UI;

public class DiasbleCam : MonoBehaviour
{
    public GameObject gaurd;
    public GameObject passwordButton;
    public InputField mainInputField;
    public Text text;
    EnemyScriptController eEnem;
    // Use this for initialization
    void Start()
    {
         eEnem = FindObjectOfType<EnemyScriptController>();
        passwordButton.SetActive(false);
        // The field starts unfocused, and only passWordGet activates it.
        mainInputField.DeactivateInputField();
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.CompareTag("MyPlayer"))
        {
            passwordButton.SetActive(true);
            // Each entry overwrites anything typed earlier with the prompt text.
            EnterPassword();
        }
        else
        {
            return;
        }
    }
    void OnTriggerExit(Collider col)
    {
        if(col.gameObject.CompareTag("MyPlayer"))
        {
            passwordButton.SetActive(false);
        }
        else
        {
            return;
        }
    }
    public void passWordGet()
    {
        Debug.Log("function passWordGet is called");
        mainInputField.ActivateInputField();
        
    }
    public void EnterPassword()
    {
        mainInputField.text = "Enter Text Here...";
    }


    // Update is called once per frame
    void Update()
    {
       
    }
}
