/*
 * A lazily created singleton that keeps game progress and settings in PlayerPrefs under fixed
 * keys. Each setter writes one key and its getter reads it back, and a key that was never set
 * reads as 0. The data lives in PlayerPrefs rather than in the instance, so it outlasts scene
 * changes and sessions.
 */
using UnityEngine;


public sealed class GameManager  {

    #region varibale  
    //variables strings used to stor data in player prefs  
    const string Sound = "sound";
    const string selectedlevel = "level";
    const string totalLevel = "totalLevel";
    const string unlockedBusses = "unlockedBus";
    const string controller = "controller";
    const string envoirnoment = "envoirnoment";
    const string selectedBus = "bus";
    const string freeModeOn = "freeMode";
    #endregion
    #region singleton

    private static GameManager GM;

    private GameManager()
    {

    }

    public static GameManager instance
    {
        get
        {
            // The instance is created on first access, and the private constructor blocks any
            // other instances.
            if (GM == null)
            {
                GM = new GameManager();
            }
            return GM;
        }
    }

    #endregion

    #region Methods

    public void setFreeModeON() {
        PlayerPrefs.SetInt(freeModeOn, 1);
    }
    public int getFreeModeON() {
        return PlayerPrefs.GetInt(freeModeOn);
    }
    public void SoundDisable()
    {
        // The sound flag is inverted: 1 means disabled, and 0 means enabled. Since 0 is also the
        // default when the key is unset, sound starts on.
        PlayerPrefs.SetInt(Sound, 1);
    }


    public void SoundEnable()
    {
        PlayerPrefs.SetInt(Sound, 0);
    }

    public bool soundState()
    {
        if (PlayerPrefs.GetInt(Sound) == 0)
        {
            return true;
        }
        else
            return false;

    }


    public void selectedLevel(int pLevel)
    {
        
        PlayerPrefs.SetInt(selectedlevel, pLevel);
    }


    public int getSelectedLevel()
    {
        return PlayerPrefs.GetInt(selectedlevel);
    }


    public void setCompleteLevel(int pLevelNumber)
    {
        // This only raises the stored highest completed level. With 3 stored, completing level 2
        // leaves 3, while completing level 5 stores 5.
        if (PlayerPrefs.GetInt(totalLevel) < pLevelNumber)
        {
            PlayerPrefs.SetInt(totalLevel, pLevelNumber);
            Debug.Log("level Saved");
        }
        else
            Debug.Log("level not saved");
    }
    public int getLevelComplete() {
        return PlayerPrefs.GetInt(totalLevel);
    }
    public int unlockedLevels()
    {
        return PlayerPrefs.GetInt(totalLevel);
    }
    #region busses methods  
    public void unlockBus(int p) {
        // Values of 3 or more are ignored, so the stored value stays below 3.
        if (p < 3) {
            PlayerPrefs.SetInt(unlockedBusses,p);
        }
        
    }
    public int getUnLockBus() {
        return PlayerPrefs.GetInt(unlockedBusses);
    }

   
    #endregion
    public void setEnvoirnment(envoirnomentState e) {
        // The enum is stored as its integer, day 0 and night 1, so an unset key reads as day.
        PlayerPrefs.SetInt(envoirnoment, (int)e);
    }
    public int getEnvoidnment() {
        return PlayerPrefs.GetInt(envoirnoment);
    }

    public void selectBus(int bus) {
        PlayerPrefs.SetInt(selectedBus, bus);
    }
    public int getBus() {
        return PlayerPrefs.GetInt(selectedBus);
    }

    #endregion

    public enum envoirnomentState { day, night }

}
