/*
 * Toggles sound with a button. Each press increments the stored "sound" counter, and an even count
 * means on, so 0 is on, 1 is off and 2 is on again. Manager applies the current state: it swaps
 * the button sprite and either plays the gameplay music or stops the game's sounds by name.
 */
using UnityEngine;
using UnityEngine.UI;

public class enabledisablesound : MonoBehaviour
{
    public Button mybutton;
    public Sprite image1;
    public Sprite image2;
    int count;
    // Start is called before the first frame update
    private void Start()
    {
        mybutton.GetComponent<Button>();
        // Applies the stored state at start so the sprite and music match the saved setting.
        Manager();
    }
    public  void change()
    {
        count = PlayerPrefs.GetInt("sound");
        // The counter only grows, and only its parity matters to every reader.
        PlayerPrefs.SetInt("sound", count + 1);
        Manager();
    }
    public void Manager()
    {
        if (PlayerPrefs.GetInt("sound") % 2 == 0)
        {
            mybutton.image.overrideSprite = image1;
            FindObjectOfType<Audiomanager>().play("GamePlaySound");
        }
        else
        {
            mybutton.image.overrideSprite = image2;
            FindObjectOfType<Audiomanager>().stop("GamePlaySound");
            FindObjectOfType<Audiomanager>().stop("Coin");
            FindObjectOfType<Audiomanager>().stop("BoxSound");
            FindObjectOfType<Audiomanager>().stop("OilboxSound");
            FindObjectOfType<Audiomanager>().stop("GameOver");
            FindObjectOfType<Audiomanager>().stop("Cmplt");
            FindObjectOfType<Audiomanager>().stop("Fireworks");
        }
    }

   
}
