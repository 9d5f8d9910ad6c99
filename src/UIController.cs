/*
 * Runs the in-level interface: child 0 of this object is the driving HUD, and children 1, 2 and 3
 * are the failure, completion and pause panels, swapped by index. Level results arrive through
 * EventRelay, which is subscribed in OnEnable and released in OnDisable so the handler does not
 * outlive the object. Pausing stops time with Time.timeScale, which is global and survives scene
 * loads, so resume, Retry and gotoHome set it back to 1. Panels that cover play also mute the
 * listener and hide the map, and resume undoes both.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIController : MonoBehaviour
{


    public GameObject[] BusController;
    RCCCarControllerV2 rc;
    CameraFade cameraFade;
    public GameObject map;


    protected void OnEnable()
    {
        // CameraFade must sit on the same object; the panel handlers call showPnl and hidePnl on
        // it.
        cameraFade = this.GetComponent<CameraFade>();
        AdManger.loadFullAds();
        AdManger.HideBanner();
     

        // subscribe to events
        EventRelay.OnEventAction += HandleEvent;

    }

    protected void OnDisable()
    {
        // unsubscribe to events
        EventRelay.OnEventAction -= HandleEvent;
    }


    public void NextLevel()
    {


        // The level number is increased before the reload. levelManager turns it into a child
        // index on Start, and goes back to level 1 when it passes the number of level children.
        GameManager.instance.selectedLevel(GameManager.instance.getSelectedLevel() + 1);
        Retry();
        

    }
    private void HandleEvent(EventRelay.GameState state, MonoBehaviour Sender)
    {

        

            switch (state)
            {
                case EventRelay.GameState.LeveFailed:




                // Failure mutes audio, swaps the HUD for panel 1, and shows the banner and an
                // interstitial; time keeps running.
                AudioListener.volume = 0;
                deActivePnl(0);
                actvePnl(1);

                
                cameraFade.showPnl();
                map.SetActive(false);

                AdManger.showBanner();
                AdManger.loadFullAds();
                AdManger.showFullads();
                break;

                case EventRelay.GameState.LevelComplete:
                        AudioListener.volume = 0;
                        cameraFade.showPnl();
                        map.SetActive(false);
                        // The level being played is passed to GameManager as complete; the main
                        // menu reads the completed count in its Start.
                        GameManager.instance.setCompleteLevel(GameManager.instance.getSelectedLevel());
                        deActivePnl(0);
                        actvePnl(2);
                 
                        AdManger.showBanner();
                        AdManger.loadFullAds();
                        AdManger.showFullads();

                        break;
            }

       

     
    }

    private void ShowAds()
    {

       
        AdManger.showBanner();
        AdManger.loadFullAds();
        AdManger.showFullads();

    }


    public void Retry()
    {

        Time.timeScale = 1.0f;
        tryAgain();
     
    }

    void tryAgain()
    {
        // Reloading the active scene by name restarts the level, and levelManager reads the
        // selected level again on its Start.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);

    }
    public void gotoHome()
    {
        AdManger.showBanner();
        AdManger.loadFullAds();
        AdManger.showFullads();


        // Set before leaving so that a pause does not carry a stopped clock into the menu scene.
        Time.timeScale = 1.0f;
        goHome();
    }
    void goHome()
    {
        AdManger.showBanner();
        AdManger.loadFullAds();
        AdManger.showFullads();

        MainController.Switch("mainScene");
    }
    
    public void pause()
    {
       
        map.SetActive(false);
        AudioListener.volume = 0;
        cameraFade.showPnl();





        deActivePnl(0);
        actvePnl(3);
        AdManger.showBanner();
        AdManger.loadFullAds();
        AdManger.showFullads();
        // Time stops only after the panel and ad calls have run; resume, Retry and gotoHome set it
        // back to 1.
        Time.timeScale = 0.0f;


    }
    public void changeController(int i)
    {
        // rc ends as the last active bus in the array; if no bus is active it keeps its earlier
        // value.
        foreach (GameObject go in BusController)
        {
            if (go.gameObject.activeSelf)
            {
                rc = go.GetComponent<RCCCarControllerV2>();
               
            }
           
        }

        // 1 turns off both accelerometer and wheel steering, 2 steers by accelerometer, and 3
        // steers by wheel; any other value changes nothing.
        switch (i)
        {
            case 1:

                rc.useAccelerometerForSteer = false;
                rc.steeringWheelControl = false;



                break;
            case 2:
                rc.useAccelerometerForSteer = true;
                rc.steeringWheelControl = false;


                break;
            case 3:
                rc.steeringWheelControl = true;
                rc.useAccelerometerForSteer = false;

                break;
        }
    }
    public void resume()
    {
        AdManger.HideBanner();
        map.SetActive(true);
        
        AudioListener.volume = 1;

        // Undoes pause: the banner is hidden, the map and sound come back, the fade panel is
        // hidden, the clock restarts, the HUD is shown and panel 3 is hidden.
        cameraFade.hidePnl();
        Time.timeScale = 1.0f;

        actvePnl(0);
        deActivePnl(3);
    }
    void Start()
    {
        // Each level starts with the banner hidden and full volume, whatever the previous level's
        // panels left behind.
        AdManger.HideBanner();
        
        AudioListener.volume = 1;

    }


    // Update is called once per frame
    void Update()
    {
       
    }
    /// <summary>
    /// Panels are addressed only by child order, so reordering the children under this object
    /// changes which panel each number opens.
    /// </summary>
    void actvePnl(int i)
    {
        if (transform.GetChild(i).gameObject != null)
        {
            transform.GetChild(i).gameObject.SetActive(true);
        }

    }
    void deActivePnl(int i)
    {
        if (transform.GetChild(i).gameObject != null)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }

    }

}
