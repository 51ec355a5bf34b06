/*
 * Toggles the player between a robot form and a car form behind a blackout screen. CarConvertion
 * reads isCar to choose the direction and shows blackoutScreen. After 2.5 s it both hides the
 * screen and calls ShowCar or HideCar. Those methods move the incoming form to the outgoing form's
 * position, swap which objects and control sets are active, and flip isCar so the next call goes
 * the other way.
 */
using UnityEngine;

public class CarConvertionController : MonoBehaviour
{
    public GameObject Robot, Carobj, RobotControls, CarControls, joyStick, particals, blackoutScreen, RCCDemoSceneMainCamera, CarConvertionAnimatio,flyconvertionAnimation;
    public bool isCar=true, ShowCarAnim = true, flyAnimFlag = true;
    /// <summary>
    /// Static, so one count of ShowCar calls is shared by all instances for the whole run.
    /// </summary>
    public static int cont = 0;
    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
      
	}
    public void CarConvertion()
    {
        if (isCar)
        {
            blackoutScreen.gameObject.SetActive(true);
            // The blackout is hidden and the form swap runs after the same 2.5 s delay.
            Invoke("hideBlackout", 2.5f);
            Debug.Log("set car postion");
            Invoke("ShowCar", 2.5f);
       
        }
        else
        {
            blackoutScreen.gameObject.SetActive(true);
            Invoke("hideBlackout", 2.5f);
            Debug.Log("Set robo positioin");
            Invoke("HideCar", 2.5f);
           
        }
    }
    void ShowFlyAnimation()
    {
        flyconvertionAnimation.gameObject.SetActive(true);
        Invoke("hideFlyAnim", 2f);
    }
  
    void hideFlyAnim()
    {
        flyconvertionAnimation.gameObject.SetActive(false);
    }

    void hidepartical()
    {
        particals.gameObject.SetActive(false);
    }
    void hideBlackout()
    {

        blackoutScreen.gameObject.SetActive(false);
    }
   void ShowCar()
    {
       
            cont++;
            if (cont == 1)
            {
               
            }
            // Child 0 of the car is placed on child 1 of the robot and then raised by 1 on y; a
            // robot child at (10, 0, 5) puts the car child at (10, 1, 5).
            Carobj.transform.GetChild(0).position = Robot.transform.GetChild(1).position;
            Carobj.transform.GetChild(0).position=new Vector3(Carobj.transform.GetChild(0).position.x, Carobj.transform.GetChild(0).position.y+1, Carobj.transform.GetChild(0).position.z);
            Invoke("hidepartical", 1f);
            Robot.gameObject.SetActive(false);
            RobotControls.gameObject.SetActive(false);
            joyStick.gameObject.SetActive(false);
            Carobj.gameObject.SetActive(true);
            CarControls.gameObject.SetActive(true);
            RCCDemoSceneMainCamera.gameObject.SetActive(true);
            isCar = false;
    }
    void HideCar()
    {

        // In the reverse direction, the particles and robot child 1 are both moved onto the car's
        // child 0 before the car is disabled.
        particals.transform.position = Carobj.transform.GetChild(0).position;
        Robot.transform.GetChild(1).position = Carobj.transform.GetChild(0).position;
        Invoke("hidepartical", 1f);
        Debug.Log("robo position");
        Debug.Log("carobj" + Carobj.transform.position);
        Carobj.gameObject.SetActive(false);
        CarControls.gameObject.SetActive(false);
        Robot.gameObject.SetActive(true);
        RobotControls.gameObject.SetActive(true);
        joyStick.gameObject.SetActive(true);
        isCar = true;
        RCCDemoSceneMainCamera.gameObject.SetActive(false);
      
    }
   void flyconvertionAnimationFunction()
    {
        flyconvertionAnimation.gameObject.SetActive(true);
        Invoke("CancelflyconvertionAnimation", 2f);
    }
    void CancelflyconvertionAnimation()
    {
        flyconvertionAnimation.gameObject.SetActive(false);
    }
}
