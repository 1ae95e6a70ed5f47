/*
 * Runs the theme shop with the same rules as CarUnlocker, but uses "Theme"+index keys. Theme0
 * starts as owned, setAll draws each locked or owned look, and releasedTheme buys an affordable
 * locked theme, selects an owned theme, or shows the not-enough-coins panel. Selecting a theme
 * stores Themeselected, which EnviromentSelection, LevelManager and EndGame read. It then moves
 * from the environment panel to the car panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ThemeUnlocker : MonoBehaviour
{
    public GameObject noenoughcoin;
    public static ThemeUnlocker instance;
    /// <summary>
    /// Element i must stand for key "Theme"+i, because the array index is used as the theme number.
    /// </summary>
    public ThemeManager[] mycarmanager;
    void Start()
    {
        instance = this;
        if (!PlayerPrefs.HasKey("Theme0"))
        {
            PlayerPrefs.SetInt("Theme0", 1);
        }
        
        setAll();
    }
    public void setAll()
    {
        for(int i=0; i<mycarmanager.Length; i++)
        {
            ThemeManager TempTheme = mycarmanager[i];
            if (PlayerPrefs.GetInt("Theme" + i) == 1)
            {

                TempTheme.image.SetActive(false);
                TempTheme.animator.enabled = true;
            }
            else
            {

                TempTheme.image.SetActive(true);
                TempTheme.animator.enabled = false;
            }
        }
    }
    public void releasedTheme(int a)
    {
        ThemeManager TempTheme = mycarmanager[a];
        // An owned theme that fails the carNo or price check still reaches the select branch
        // through the else-if.
        if (TempTheme.themeNo == a && PlayerPrefs.GetInt("Coins") >= TempTheme.themePrice)
        {
            if (PlayerPrefs.GetInt("Theme"+ a) == 0)
            {
                if (PlayerPrefs.GetInt("sound") % 2 == 0)
                {
                    FindObjectOfType<Audiomanager>().play("Purchase");
                }
                PlayerPrefs.SetInt("Theme" + a, 1);
                // For example, 800 coins and a price of 300 leave 500. The coin text on the
                // environment panel is refreshed because that panel stays open. Buying does not
                // select the theme.
                PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins")- TempTheme.themePrice);
                UiManager.instance.enviromentLeftCoins.text = "Total Coins : " + PlayerPrefs.GetInt("Coins").ToString();
                TempTheme.image.SetActive(false);
                TempTheme.animator.enabled = true;
            }
            else
            {
                if (PlayerPrefs.GetInt("sound") % 2 == 0)
                {
                    FindObjectOfType<Audiomanager>().play("Click");
                }
                // The car panel's coin text is refreshed because that panel opens next.
                UiManager.instance.carLeftCoins.text = "Total Coins : " + PlayerPrefs.GetInt("Coins").ToString();
                PlayerPrefs.SetInt("Themeselected", a);
                
                // scriptload is set by UiManager.backToCar. Until it is set, selecting a theme
                // does not redraw EnviromentSelection.
                if (UiManager.instance.scriptload)
                {
                    EnviromentSelection.instance.setAll();
                }
                
                UiManager.instance.carUnlock.SetActive(true);
                UiManager.instance.enviromentUnlock.SetActive(false);
                Time.timeScale = 1;
            }

            
          
        }
        else if (PlayerPrefs.GetInt("Theme" + a) == 1)
        {
            UiManager.instance.carLeftCoins.text = "Total Coins : " + PlayerPrefs.GetInt("Coins").ToString();
            PlayerPrefs.SetInt("Themeselected", a);
            
            if (UiManager.instance.scriptload)
            {
                EnviromentSelection.instance.setAll();
            }
            
            UiManager.instance.carUnlock.SetActive(true);
            UiManager.instance.enviromentUnlock.SetActive(false);
            Time.timeScale = 1;
        }
        else
        {
            if (PlayerPrefs.GetInt("sound") % 2 == 0)
            {
                FindObjectOfType<Audiomanager>().play("NotEnough");
            }
            noenoughcoin.SetActive(true);
        }
    }
}
