/*
 * Runs the car shop. Ownership is stored as PlayerPrefs "Car"+index set to 1. setAll draws each
 * car's locked or owned look from those flags. releasedCar handles a press on a car: it buys a
 * locked car the player can afford, selects an owned car and moves on to the level panel, or shows
 * the not-enough-coins panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CarUnlocker : MonoBehaviour
{
    public GameObject noenoughcoin;
    public static CarUnlocker instance;
    /// <summary>
    /// Element i must stand for key "Car"+i, because both methods use the array index as the car
    /// number.
    /// </summary>
    public CarManager[] mycarmanager;
    void Start()
    {
        instance = this;
        // The first car is marked as owned on the first run, so there is a car the player can
        // select before buying any.
        if (!PlayerPrefs.HasKey("Car0"))
        {
            PlayerPrefs.SetInt("Car0", 1);
        }
        
        setAll();
    }
    public void setAll()
    {
        for (int i = 0; i < mycarmanager.Length; i++)
        {
            CarManager TempCarm = mycarmanager[i];
            // Owned cars hide their lock image and run their animator; other cars show the lock
            // and have the animator off.
            if (PlayerPrefs.GetInt("Car" + i) == 1)
            {

                TempCarm.carimage.SetActive(false);
                TempCarm.animator.enabled = true;
            }
            else
            {

                TempCarm.carimage.SetActive(true);
                TempCarm.animator.enabled = false;
            }
        }
    }
    public void releasedCar(int a)
    {
        CarManager TempCarm = mycarmanager[a];
        // This branch needs both a matching carNo and enough coins. An owned car that fails either
        // check is still selected by the else-if below.
        if (TempCarm.carNo == a && PlayerPrefs.GetInt("Coins")>= TempCarm.carPrice)
        {
            if (PlayerPrefs.GetInt("Car" + a) == 0)
            {
                // An even "sound" counter means sound is on; enabledisablesound increments it on
                // each toggle.
                if (PlayerPrefs.GetInt("sound") % 2 == 0)
                {
                    FindObjectOfType<Audiomanager>().play("Purchase");
                }
                PlayerPrefs.SetInt("Car" + a, 1);
                // Coins are read again after the purchase flag is set. For example, 1500 coins and
                // a price of 1000 leave 500. Buying does not select the car; a second press does
                // that.
                PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - TempCarm.carPrice);
                UiManager.instance.carLeftCoins.text = "Total Coins : " + PlayerPrefs.GetInt("Coins").ToString();
                TempCarm.carimage.SetActive(false);
                TempCarm.animator.enabled = true;
            }
            else
            {
                if (PlayerPrefs.GetInt("sound") % 2 == 0)
                {
                    FindObjectOfType<Audiomanager>().play("Click");
                }
                // Stores the index that CarSelection and Speedmanager read, then swaps the car
                // panel for the level panel.
                PlayerPrefs.SetInt("carselected", a);
                UiManager.instance.LevelUnlocker.SetActive(true);
                UiManager.instance.carUnlock.SetActive(false);
                Time.timeScale = 1;
            }



        }
        else if (PlayerPrefs.GetInt("Car" + a) == 1)
        {
            PlayerPrefs.SetInt("carselected", a);
            UiManager.instance.LevelUnlocker.SetActive(true);
            UiManager.instance.carUnlock.SetActive(false);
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
