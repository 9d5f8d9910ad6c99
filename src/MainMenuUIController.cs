/*
 * Drives the main menu by switching the child panels under this object on and off from button
 * handlers: Play opens child 1, btnCareerMode opens child 2, and btnBusSelected opens child 3,
 * while a camera slides between preset points to show the chosen bus. The sound state is read from
 * GameManager and written back to it. The picked bus and level also go to GameManager before
 * MainController switches scenes. The bus index is shared between the arrow handlers, Update and
 * btnBusSelected, so the bus confirmed is the one the camera was last sent to.
 */
using UnityEngine;
using UnityEngine.UI;


public class MainMenuUIController : MonoBehaviour
{
    /// <summary>
    /// Index 0 is shown while sound is on and index 1 while it is off, both here and in Sound.
    /// </summary>
    public Sprite[] SoundImage;
    public GameObject btnSound;
    public GameObject btnAds;


    public Camera MyCamera;
    bool btnPressed;
    public Transform[] points;
    int index;

    public GameObject ExitPnl;
	// Use this for initialization
	void Start ()
    {
        // Applies the stored sound state at load, so the icon and the global listener volume match
        // what Sound last saved.
        if (GameManager.instance.soundState())
        {
            btnSound.GetComponent<Image>().sprite = SoundImage[0];
            
            AudioListener.volume = 1;

        }
        else
        {
            btnSound.GetComponent<Image>().sprite = SoundImage[1];
            
            AudioListener.volume = 0;
        }
        // For each completed level one child of child 3 is hidden, starting at child 10: with two
        // levels complete, children 10 and 11 go off. Nothing is hidden when the count is 0.
        for (int i = 1; i <= GameManager.instance.getLevelComplete(); i++)
        {
            transform.GetChild(3).transform.GetChild(9+i).gameObject.SetActive(false);
           
        }
        // The camera starts on the first point, which matches the initial index of 0.
        MyCamera.transform.position = points[0].position;
        AdManger.showBanner();
        AdManger.UnityAdShow();
        AdManger.loadFullAds();
    }
    private void Update()
    {
        // Escape hides panels 1 to 3 and shows the exit prompt; No later brings back panel 0 and
        // hides the prompt.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            transform.GetChild(1).gameObject.SetActive(false);
            transform.GetChild(2).gameObject.SetActive(false);
            transform.GetChild(3).gameObject.SetActive(false);
            ExitPnl.SetActive(true);
        }
        // btnPressed is set by the first arrow press and is not cleared here, so from then on the
        // camera eases along x toward points[index] every frame, covering a fixed fraction of the
        // remaining gap each frame because fixedDeltaTime does not change with frame rate.
        if(btnPressed)
        {
            MyCamera.transform.position = new Vector3(Mathf.Lerp(MyCamera.transform.position.x, points[index].position.x, Time.fixedDeltaTime), MyCamera.transform.position.y, MyCamera.transform.position.z);       
            
        }
    }
    public void Play()
    {
        transform.GetChild(0).gameObject.SetActive(false);
        transform.GetChild(1).gameObject.SetActive(true);
        
    }
    public void btnCareerMode()
    {
        transform.GetChild(1).gameObject.SetActive(false);
        transform.GetChild(2).gameObject.SetActive(true);
        
    }
    public void btnFreeMode()
    {
        MainController.Switch("freeMode");
    }
   
    public void btnShowAds()
    {
        AdManger.UnityAdShow();
        btnAds.gameObject.SetActive(false);


    }
    /// <summary>
    /// The interstitial loaded on Start is shown, and the next one requested, before the scene switch.
    /// </summary>
    public void levelSelection(int i)
    {
        GameManager.instance.selectedLevel(i);


        transform.GetChild(0).gameObject.SetActive(false);
        AdManger.showFullads();
        AdManger.loadFullAds();
        MainController.Switch("Skyline");

    }
    public void btnBack()
    {
        // Whichever of panels 1 to 3 is open is closed and panel 0 reopened, so Back returns
        // straight to the top menu from any depth.
        for (int i = 1; i < 4; i++)
        {
            if (transform.GetChild(i).gameObject.activeSelf)
            {
                transform.GetChild(i).gameObject.SetActive(false);
             
            }
            transform.GetChild(0).gameObject.SetActive(true);
        }

    }
    public void OpenUrl(string url)
    {
        Application.OpenURL(url);
    }
    public void Sound()
    {
      

        // Inverts the saved state and updates the icon, the listener volume and GameManager
        // together, so Start shows the same state on the next load.
        if (GameManager.instance.soundState())
        {
            btnSound.GetComponent<Image>().sprite = SoundImage[1];

            AudioListener.volume = 0;
            GameManager.instance.SoundDisable();

        }
        else
        {
            btnSound.GetComponent<Image>().sprite = SoundImage[0];

            AudioListener.volume = 1;
            GameManager.instance.SoundEnable();

        }
    }

    public void btnBusSelected()
    {


        // index is the bus the camera was last sent to by nextBus or previousBus, or 0 if neither
        // was pressed.
        GameManager.instance.selectBus(index);
        transform.GetChild(2).gameObject.SetActive(false);
        transform.GetChild(3).gameObject.SetActive(true);
        
    }
    public void nextBus()
    {
        // The index cycles through 0, 1 and 2: from 2 it wraps to 0, so points needs at least
        // three entries.
        if (index < 2)
        {
           
            index++;
        }
        else
        {
            index = 0;
        }
        btnPressed = true;
    }
    public void previousBus()
    {
        // Mirror of nextBus: from 0 it wraps to 2.
        if (index >0)
        {
            
            index--;
        }
        else
        {
            index = 2;
        }
        btnPressed = true;
        
    }
    public void yes()
    {
        Application.Quit();
    }
    public void No()
    {
        transform.GetChild(0).gameObject.SetActive(true);
        ExitPnl.SetActive(false);
    }
}
