using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The driving scene's panels, HUD texts and particle objects, and the buttons of the game-over
/// and level-complete panels.
/// </summary>
public class Controller : MonoBehaviour
{
    public static Controller instance;
    public GameObject gameOver;
    public GameObject levelcompleted;
    public GameObject HideControllers;
    public GameObject coinParticals;
    public GameObject oilParticals;
    public GameObject boxParticals;
    public Text Coins;
    public Text totalDistance;
    public Text distance;
    public Text totalCoins;
    public Text levelCompleted;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        Coins.text = PlayerPrefs.GetInt("Coins").ToString();
    }
    public void restart()
    {
        // After a completion EndGame has already moved "Level" on, so this plays the next level.
        Time.timeScale = 1;
        SceneManager.LoadScene("GamePlay");
    }
    public void home()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene("HomePage");
    }
}
