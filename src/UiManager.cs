/*
 * Drives the home-screen menu as a chain of panels: environment, then car, then level, with
 * CarUnlocker and ThemeUnlocker moving forward through it. Escape walks the chain backward from
 * the deepest open panel, and opens the exit panel when none is open. Most navigation methods
 * first show an interstitial ad if MeldeniaSdk reports one ready, and reset timeScale to 1.
 * instance is set in Start and used by the unlocker scripts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UiManager : MonoBehaviour
{
    public static UiManager instance;
    public GameObject notEnoughCoins;
    public GameObject enviromentUnlock;
    public GameObject carUnlock;
    public GameObject LevelUnlocker;
    public GameObject ExitPanel;
    public GameObject helpPanel;
    public Text enviromentLeftCoins;
    public Text carLeftCoins;
    /// <summary>
    /// Set to true only by backToCar. ThemeUnlocker checks it before redrawing EnviromentSelection.
    /// </summary>
    public bool scriptload;
    // Start is called before the first frame update
    void Start()
    {
        if (PlayerPrefs.GetInt("sound") % 2 == 0)
        {
            FindObjectOfType<Audiomanager>().play("Theme");
        }
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        // Escape is also raised by the Android back button. The panels are checked deepest first,
        // so one press goes back one step.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (LevelUnlocker.activeInHierarchy)
            {
                backToCar();
            }
            else if (carUnlock.activeInHierarchy)
            {
                backToEnviroment();
            }
            else if (enviromentUnlock.activeInHierarchy)
            {
                backToHome();
            }
            else
            {
                ExitPanel.SetActive(true);
            }
        }
    }

    public void enviromentUnlockPanel()
    {

        if (MeldeniaSdk.instance.IsReady())
        {
            MeldeniaSdk.instance.ShowInterstitial();
        }

        if (PlayerPrefs.GetInt("sound") % 2 == 0)
        {
            FindObjectOfType<Audiomanager>().play("Click");
        }
        
        enviromentLeftCoins.text = "Total Coins : " + PlayerPrefs.GetInt("Coins").ToString();
        // The panel appears 0.5 s later through wait. WaitForSeconds counts scaled time, which the
        // next line sets to 1.
        StartCoroutine(wait());
        Time.timeScale = 1;
        
    }
    public void backToHome()
    {
        if (MeldeniaSdk.instance.IsReady())
        {
            MeldeniaSdk.instance.ShowInterstitial();
        }
        enviromentUnlock.SetActive(false);
        // Going home also closes the not-enough-coins panel if it is open.
        notEnoughCoins.SetActive(false);
        Time.timeScale = 1;
    }
    public void backToEnviroment()
    {
        if (MeldeniaSdk.instance.IsReady())
        {
            MeldeniaSdk.instance.ShowInterstitial();
        }
        enviromentLeftCoins.text = "Total Coins : " + PlayerPrefs.GetInt("Coins").ToString();
        carUnlock.SetActive(false);
        enviromentUnlock.SetActive(true);
        Time.timeScale = 1;
    }
    public void ok()
    {
        notEnoughCoins.SetActive(false);
        Time.timeScale = 1;
    }
    public void backToCar()
    {

        if (MeldeniaSdk.instance.IsReady())
        {
            MeldeniaSdk.instance.ShowInterstitial();
        }
        // Marks that the car panel has been reached from the level panel, which turns on
        // ThemeUnlocker's background redraw.
        scriptload = true;
        carLeftCoins.text = "Total Coins : " + PlayerPrefs.GetInt("Coins").ToString();
        LevelUnlocker.SetActive(false);
        carUnlock.SetActive(true);
        Time.timeScale = 1;
    }
    /// <summary>
    /// Opens the URL that the calling button passes in.
    /// </summary>
    public void MoreGames(string Url)
    {
        Application.OpenURL(Url);
    }
    public void noExit()
    {

        // An interstitial is preferred. A video ad is tried only when no interstitial is ready,
        // and the exit panel closes either way.
        if (MeldeniaSdk.instance.IsReady())
        {
            MeldeniaSdk.instance.ShowInterstitial();
        }
        else
        {
            if (MeldeniaSdk.instance.isMeldeniaAdsVideoAvailable())
            {
                MeldeniaSdk.instance.ShowMeldeniaVideoAds();
            }
        }

            
        ExitPanel.SetActive(false);
    }
    public void yesExit()
    {
        
        Application.Quit();
    }
    IEnumerator wait()
    {
        yield return new WaitForSeconds(0.5f);
        enviromentUnlock.SetActive(true);
    }

   
   /// <summary>
   /// A value of 1 shows the help panel; any other value hides it.
   /// </summary>
   public void Helppanel(int i)
    {
        if (i == 1)
        {
            helpPanel.SetActive(true);
        }
        else
        {
            helpPanel.SetActive(false);
        }
    }
    public void ShowLeaderboard()
    {
        PlayGameScript.ShowLeaderboardsUI();
    }
    public void ShowAchievement()
    {
        PlayGameScript.ShowAchievementsUI();
    }
    public void purchaseCoins()
    {
        // Does nothing when no video ad is available. The 1000 is passed straight to the SDK call.
        if (MeldeniaSdk.instance.isMeldeniaAdsVideoAvailable())
        {
            MeldeniaSdk.instance.ShowMeldeniaVideoAdsToContinue(1000);


        }
        
    }

}
