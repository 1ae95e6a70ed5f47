using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Fills a fake progress bar from 0 to 100 at the given speed per second, then loads HomePage.
/// </summary>
public class homepageprogressbar : MonoBehaviour
{
    public Transform loadingBar;
    public float currentAmount;
    public Text text;
    public float speed;
    // Start is called before the first frame update
    void Start()
    {
        currentAmount = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (currentAmount < 100)
        {
            // Because of speed × deltaTime, a speed of 50 fills the bar in about 2 seconds.
            currentAmount += speed * Time.deltaTime;
            text.text = ((int)currentAmount) + "%";
            loadingBar.GetComponent<Image>().fillAmount = currentAmount / 100;
        }
        else
        {
            // Once the bar is full, this branch calls LoadScene on every frame until the scene
            // actually switches.
            SceneManager.LoadScene("HomePage");
        }
    }
}
