/*
 * Reacts to trigger contacts on the player's car. Entering a Player-tagged trigger ends the run
 * once, guarded by dead. A levelcompleted trigger finishes the level once, guarded by cmplt: it
 * fills in the result texts, submits the stored total distance to the leaderboard, advances the
 * current theme's progress and the Level counter, and then re-sums overall progress for the
 * achievement check. Coin triggers add 10 coins. Progress is held only in PlayerPrefs, so
 * LevelManager, GamePlay and the selection scripts see it in the next scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EndGame : MonoBehaviour
{
    public static EndGame instance;
    public bool dead;
    public bool cmplt;
    // Start is called before the first frame update
    void Start()
    {
        dead = false;
        instance = this;
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Player" && !dead)
        {
            if (PlayerPrefs.GetInt("sound") % 2 == 0)
            {
                FindObjectOfType<Audiomanager>().play("GameOver");
            }
            dead = true;
            Time.timeScale = 1;
            Controller.instance.gameOver.SetActive(true);
            Controller.instance.HideControllers.SetActive(false);
            // Freezes horizontal position so the car stops moving forward while the game-over
            // panel is shown.
            CarController.instance.rb.constraints = RigidbodyConstraints2D.FreezePositionX;
        }
        // The cmplt flag makes sure the level-complete steps run once, like dead above.
        if (col.tag=="levelcompleted" && !cmplt)
        {
            // The gameplay music stops even when sound is off; only the completion sounds depend
            // on the sound setting.
            FindObjectOfType<Audiomanager>().stop("GamePlaySound");
            if (PlayerPrefs.GetInt("sound") % 2 == 0)
            {
                FindObjectOfType<Audiomanager>().play("Cmplt");
                FindObjectOfType<Audiomanager>().play("Fireworks");
            }
            
            cmplt = true;
            Controller.instance.HideControllers.SetActive(false);

            Controller.instance.levelcompleted.SetActive(true);
            Controller.instance.totalDistance.text = "Total Distance : " + PlayerPrefs.GetInt("Totaldistance").ToString() + "M";
            Controller.instance.distance.text = "Current Distance : " + PlayerPrefs.GetInt("distance").ToString() + "M";
            Controller.instance.totalCoins.text = "    Total coins : " + PlayerPrefs.GetInt("Coins").ToString();
            // Level still holds the finished level here, and the display adds 1. For example, a
            // stored 0 shows "Level : 1".
            Controller.instance.levelCompleted.text = "Level : " + (PlayerPrefs.GetInt("Level") + 1).ToString();
            PlayGameScript.AddScoreToLeaderboard("LEADERBOARD_ID_PLACEHOLDER", PlayerPrefs.GetInt("Totaldistance"));
            // Freezes all motion so the car stays put behind the level-complete panel.
            CarController.instance.rb.constraints = RigidbodyConstraints2D.FreezeAll;
            // Themeselected 0 to 5 maps to the Desert, Grass, Snow, Lava, City and Water counters,
            // in the same order LevelManager uses.
            if (PlayerPrefs.GetInt("Themeselected") == 0)
            {
                // Progress grows only when the highest unlocked level is cleared. With
                // DesertReached 3, clearing Level 3 makes it 4, while replaying Level 1 leaves it
                // at 4.
                if (PlayerPrefs.GetInt("DesertReached") == PlayerPrefs.GetInt("Level"))
                {
                    PlayerPrefs.SetInt("DesertReached", PlayerPrefs.GetInt("DesertReached") + 1);

                }
            }
            else if (PlayerPrefs.GetInt("Themeselected") == 1)
            {
                if (PlayerPrefs.GetInt("GrassReached") == PlayerPrefs.GetInt("Level"))
                {
                    PlayerPrefs.SetInt("GrassReached", PlayerPrefs.GetInt("GrassReached") + 1);

                }

            }
            else if (PlayerPrefs.GetInt("Themeselected") == 2)
            {
                if (PlayerPrefs.GetInt("SnowReached") == PlayerPrefs.GetInt("Level"))
                {
                    PlayerPrefs.SetInt("SnowReached", PlayerPrefs.GetInt("SnowReached") + 1);

                }
            }
            else if (PlayerPrefs.GetInt("Themeselected") == 3)
            {
                if (PlayerPrefs.GetInt("LavaReached") == PlayerPrefs.GetInt("Level"))
                {
                    PlayerPrefs.SetInt("LavaReached", PlayerPrefs.GetInt("LavaReached") + 1);
                }
            }
            else if (PlayerPrefs.GetInt("Themeselected") == 4)
            {
                if (PlayerPrefs.GetInt("CityReached") == PlayerPrefs.GetInt("Level"))
                {
                    PlayerPrefs.SetInt("CityReached", PlayerPrefs.GetInt("CityReached") + 1);

                }
            }
            else if (PlayerPrefs.GetInt("Themeselected") == 5)
            {
                if (PlayerPrefs.GetInt("WaterReached") == PlayerPrefs.GetInt("Level"))
                {
                    PlayerPrefs.SetInt("WaterReached", PlayerPrefs.GetInt("WaterReached") + 1);

                }
            }

            // Level is increased only while it is 9 or less, so it stops at 10.
            if (PlayerPrefs.GetInt("Level") <= 9)
            {

                PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level")+1);
            }
            // The overall total is the sum of the six per-theme counters, which achivment reads
            // next.
            PlayerPrefs.SetInt("totalLevelReached", PlayerPrefs.GetInt("DesertReached")+ PlayerPrefs.GetInt("GrassReached")+ PlayerPrefs.GetInt("SnowReached")+ PlayerPrefs.GetInt("LavaReached")+ PlayerPrefs.GetInt("CityReached")+ PlayerPrefs.GetInt("WaterReached"));
            achivment();
            leaderboard();
        }
        if (col.tag=="coin")
        {
            if (PlayerPrefs.GetInt("sound") % 2 == 0)
            {
                FindObjectOfType<Audiomanager>().play("Coin");
            }
            // Particles spawn at this object's position, not at the coin's position.
            Instantiate(Controller.instance.coinParticals, transform.position, transform.rotation);
            Destroy(col.gameObject);
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 10);
            Controller.instance.Coins.text = PlayerPrefs.GetInt("Coins").ToString();
        }
    }

    IEnumerator WaitForParticles()
    {
        yield return new WaitForSeconds(0.3f);

        
    }
    /// <summary>
    /// Prints the title for the highest threshold reached. For example, a total of 23 prints "Stunt
    /// Master". The coin check applies only when the total is below 5.
    /// </summary>
    public void achivment()
    {
        int a= PlayerPrefs.GetInt("totalLevelReached");
        if (a >= 60)
        {
            print("King of kings");

        }
        else if (a>= 50)
        {
            print("King of stunt championship");

        }
        else if (a >=40)
        {
            print("Leader of stunt");

        }
        else if (a >= 30)
        {
            print("Prince of stunt");

        }
        else if (a >= 20)
        {
            print("Stunt Master");

        }
        else if (a >= 10)
        {
            print("Record Breaker");

        }
        else if (a >= 5)
        {
            print("New boy in a city");

        }
        else if (PlayerPrefs.GetInt("Coins")>= 5000)
        {
            print("Stunt Lover");

        }
    }
    public void leaderboard()
    {

    }
    
}
