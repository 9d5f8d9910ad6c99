/*
 * A persistent scene loader that runs a per-frame state machine: Update calls the delegate for the
 * current state, and each state moves scenState on. Switch only records a target scene. The Run
 * state then sees it differs from currentScene and restarts the cycle Reset, Preload, Load,
 * Unload, Postload, Ready, Run. Awake also sets up and shows the ads once and starts by loading
 * MainScene.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;
public class MainController : MonoBehaviour {
    static public MainController mainController;
    string currentScene;
    string nextScene;
    AsyncOperation resourceUnloadTask;
    AsyncOperation sceneLoadTask;
    enum eSceneState {	Reset, Preload, Load, Unload, Postload, Run, Ready,	Count }
    eSceneState scenState;
  
    // managing of state and switch between scene
    delegate void UpdateDelegate();
    UpdateDelegate[] updateDelegate;

    /// <summary>
    /// Does nothing if Awake has not yet set mainController, or if the requested scene is already
    /// current.
    /// </summary>
    static public void Switch( string nextScene )
    {
        if( mainController )
        {
            if( mainController.currentScene != nextScene ) {
			mainController.nextScene = nextScene;
		
			}
			 
        }
    }

  

    protected void Awake() {
        AdManger.InitializeFullAds("YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID");
        AdManger.loadFullAds();
        AdManger.InitializBanner("YOUR_ADMOB_BANNER_AD_UNIT_ID");
        AdManger.loadBanner();
        AdManger.showBanner();
        AdManger.UnityAd();
        // The object is kept across scene loads so the state machine keeps running while scenes
        // change.
        DontDestroyOnLoad(this.gameObject);
        mainController = this;
        // init delegate function array
        updateDelegate = new UpdateDelegate[(int)eSceneState.Count];
        updateDelegate[(int)eSceneState.Reset]		= UpdateResetScene;
        updateDelegate[(int)eSceneState.Preload] 	= UpdatePreloadSecene;
        updateDelegate[(int)eSceneState.Load] 		= UpdateLoadScene;
        updateDelegate[(int)eSceneState.Unload] 	= UpdateUnloadScene;
        updateDelegate[(int)eSceneState.Postload] 	= UpdatePostloadScene;
        updateDelegate[(int)eSceneState.Ready] 		= UpdateReadyScene;
        updateDelegate[(int)eSceneState.Run] 		= UpdateRunScene;
        
        nextScene = "MainScene";
        scenState = eSceneState.Reset;
    }

    protected void OnDestroy() {
        if( updateDelegate != null )
        {
            for( int i = 0; i< (int)eSceneState.Count; i++)
                updateDelegate[i] = null;

            if( mainController != null )
                mainController = null;
        }
    }
    protected void Update() {
        if( updateDelegate[(int)scenState] != null )
            updateDelegate[(int)scenState]();
    }
    void UpdateResetScene() {
		GC.Collect();
        scenState = eSceneState.Preload;
    }
    void UpdatePreloadSecene() {
		// The first child is shown while the scene loads and is hidden again in UpdateLoadScene
		// once loading finishes.
		transform.GetChild(0).gameObject.SetActive(true);
        sceneLoadTask = SceneManager.LoadSceneAsync(nextScene);
        scenState = eSceneState.Load;
    }
    void UpdateLoadScene() {
        if( sceneLoadTask.isDone )
        {
			scenState  = eSceneState.Unload;
			 
			transform.GetChild(0).gameObject.SetActive(false);
            // An interstitial is shown after every finished scene load, including the first load
            // of MainScene.
            AdManger.showFullads();
        }
            
        else 
			Debug.Log("loading");
    }
    void UpdateUnloadScene( ) {
        // The first frame starts unloading unused assets, and later frames wait for it to finish.
        // Clearing the task afterwards lets the next transition start a fresh unload.
        if( resourceUnloadTask == null ) {
			resourceUnloadTask = Resources.UnloadUnusedAssets();
		}

        else if( resourceUnloadTask.isDone )
        {
            resourceUnloadTask = null;
            scenState = eSceneState.Postload;
        }
    }
    void UpdatePostloadScene() {
        currentScene = nextScene;
        scenState = eSceneState.Ready;
    }
	void UpdateReadyScene() {
		GC.Collect();
		scenState = eSceneState.Run;
	}
    void UpdateRunScene() {
        if( currentScene != nextScene )
            scenState = eSceneState.Reset;
    }
}
