/*
 * Drives the main menu through button handlers that toggle panels and store choices in
 * PlayerPrefs. "Sound" holds 0 for audible and 1 for muted, and Start reapplies it to the listener
 * volume and the on/off buttons. "Control" holds 0 for tilt and 1 for touch. Play shows a loading
 * panel, requests an interstitial ad, then switches to vehicle selection after a delay.
 */
using UnityEngine;
using System.Collections;

public class MainMenu : MonoBehaviour 
{
    private Camera mainCamera;

    public GameObject soundOnButton;
    public GameObject soundOffButton;

    public GameObject exitDialog;

    public AudioClip click;

    public GameObject Loading;

    public GameObject mainMenuPanel;
    public GameObject vehicleSelectionPanel;

    public GameObject mainMenuScript;
    public GameObject levelSelectionScript;
    public GameObject vehicleSelectionScript;


    public GameObject settingpanel;

    public GameObject tilthighlight;
    public GameObject touchhighlight;

    void Awake()
    {
        AdmobScript.BannerTL();
        mainCamera = Camera.main;
        // Keeps the screen from dimming while the menu is open.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    void Start()
    {
        // Control is forced to touch on every menu start, whatever was chosen before.
        PlayerPrefs.SetInt("Control", 1);
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            AudioListener.volume = 1;
            soundOnButton.SetActive(true);
            soundOffButton.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            AudioListener.volume = 0;
            soundOffButton.SetActive(true);
            soundOnButton.SetActive(false);
        }
    }
    
    /// <summary>
    /// Despite its name this mutes: it stores 1 and sets volume to 0, matching the branch Start
    /// takes for 1.
    /// </summary>
    public void TurnSoundon()
    {
        PlayerPrefs.SetInt("Sound", 1);
        AudioListener.volume = 0;
        soundOffButton.SetActive(true);
        soundOnButton.SetActive(false);
    }
    public void TurnSoundOff()
    {
        PlayerPrefs.SetInt("Sound", 0);
        AudioListener.volume = 1;
        soundOffButton.SetActive(false);
        soundOnButton.SetActive(true);
    }

    /// <summary>
    /// Stores 0 so tilt steering is used, and moves the highlight to the tilt option.
    /// </summary>
    public void Tilt()
    {
        PlayerPrefs.SetInt("Control", 0);
        tilthighlight.SetActive(true);
        touchhighlight.SetActive(false);
    }

    public void Touch()
    {
        PlayerPrefs.SetInt("Control", 1);
        touchhighlight.SetActive(true);
        tilthighlight.SetActive(false);
    }

    public void settingfn()
    {
        settingpanel.SetActive(true);
    }

    public void closesettingpanel()
    {
        settingpanel.SetActive(false);
    }

    public void Exit() 
    {
        exitDialog.SetActive(true);
    }

    public void ExitDialogYesButton() 
    {
        Application.Quit();
    }

    public void ExitDialogNoButton()
    {
        exitDialog.SetActive(false);
    }

    public void RateUsButton()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.drivinggame");
    }

    /// <summary>
    /// The loading panel stays up while the ad shows and the coroutine waits.
    /// </summary>
    public void PlayButton()
    {
        Loading.SetActive(true);
        AdmobScript.instance.showInterstitial();
        StartCoroutine(wait());
    }

    public void MoreAppsButton()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }

    /// <summary>
    /// After four seconds the menu script and panel are hidden and vehicle selection is enabled;
    /// level selection is switched off so only one selection script runs.
    /// </summary>
    IEnumerator wait()
    {
        yield return new WaitForSeconds(4f);
        mainMenuScript.SetActive(false);
        vehicleSelectionScript.SetActive(true);
        levelSelectionScript.SetActive(false);
        mainMenuPanel.SetActive(false);
        vehicleSelectionPanel.SetActive(true);
        Loading.SetActive(false);
        StopCoroutine("wait");
    }
}
