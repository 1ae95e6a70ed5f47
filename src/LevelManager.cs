/*
 * Draws the level-select buttons for the current theme and starts a chosen level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{
    public Button[] buttonList;
    public Image[] imageList;
    int levelReached;
    
    // Start is called before the first frame update
    void Start()
    {
        // An unknown theme value leaves levelReached at 0, so only button 0 stays usable.
        if (PlayerPrefs.GetInt("Themeselected") == 0)
        {
            levelReached = PlayerPrefs.GetInt("DesertReached");

        }
        else if (PlayerPrefs.GetInt("Themeselected") ==1)
        {
            levelReached = PlayerPrefs.GetInt("GrassReached");

        }
        else if (PlayerPrefs.GetInt("Themeselected") ==2)
        {
            levelReached = PlayerPrefs.GetInt("SnowReached");

        }
        else if (PlayerPrefs.GetInt("Themeselected") ==3)
        {
            levelReached = PlayerPrefs.GetInt("LavaReached");

        }
        else if (PlayerPrefs.GetInt("Themeselected") == 4)
        {
            levelReached = PlayerPrefs.GetInt("CityReached");

        }
        else if (PlayerPrefs.GetInt("Themeselected") == 5)
        {
            levelReached = PlayerPrefs.GetInt("WaterReached");

        }
        for (int i = 0; i < buttonList.Length; i++)
        {
            // Buttons above the reached count are disabled and show their lock image. With a count
            // of 2, buttons 0 to 2 are open and 3 onward are locked. imageList must be at least as
            // long as buttonList.
            if (i > levelReached)
            {
                buttonList[i].interactable = false;
                imageList[i].enabled = true;
            }
            else
            {
                imageList[i].enabled = false;
            }
        }
    }

    public void selectScene(int a)
    {
        if (MeldeniaSdk.instance.IsReady())
        {
            MeldeniaSdk.instance.ShowInterstitial();
        }
        if (PlayerPrefs.GetInt("sound") % 2 == 0)
        {
            FindObjectOfType<Audiomanager>().play("Click");
        }

        // Stores the chosen level for GamePlay to read before the loading screen starts the scene
        // load.
        PlayerPrefs.SetInt("Level", a);
       
        LoadingScreen.instance.LoadScreenExample();
        Time.timeScale = 1;
    }

}
