/*
 * Handles the car body's contacts. Solid collisions end the run on "dead" objects, and destroy oil
 * barrels and boxes with sound and particles. Triggers collect coins for 10 each and count box and
 * circle pickups in public counters and flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WheelCollisionDetection : MonoBehaviour
{
    /// <summary>
    /// Set true on the first circle trigger and never reset here.
    /// </summary>
    public bool circlecollision = false;
    public static WheelCollisionDetection instance;
    /// <summary>
    /// Follows the most recent enter or exit event rather than a count of contacts, so any exit
    /// clears it.
    /// </summary>
    public bool isGrounded = false;
    public bool findBoxes = false;
    /// <summary>
    /// Both counters start at -1, so the first matching trigger makes them 0.
    /// </summary>
    public int circlecollisioncount = -1;
    public int boxcollisioncount = -1;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
    }

    private void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "dead")
        {
            if (PlayerPrefs.GetInt("sound") % 2 == 0)
            {
                FindObjectOfType<Audiomanager>().play("GameOver");
            }
            Controller.instance.gameOver.SetActive(true);
            // Pausing scaled time stops physics and freezes the car behind the game-over panel.
            Time.timeScale = 0;
        }
        if (col.gameObject.tag == "oilbarrel")
        {
            if (PlayerPrefs.GetInt("sound") % 2 == 0)
            {
                FindObjectOfType<Audiomanager>().play("OilboxSound");
            }
            
            Instantiate(Controller.instance.oilParticals, transform.position, transform.rotation);
            StartCoroutine(wait());
            Destroy(col.gameObject);
        }
        if (col.gameObject.tag == "box")
        {
            if (PlayerPrefs.GetInt("sound") % 2 == 0)
            {
                FindObjectOfType<Audiomanager>().play("BoxSound");
            }
            
            Instantiate(Controller.instance.boxParticals, transform.position, transform.rotation);
            Destroy(col.gameObject);
            StartCoroutine(WaitForParticles());
        }
        // Runs after the tag checks, so touching any object, including a deadly one, marks the car
        // as grounded.
        isGrounded = true;
    }
    private void OnCollisionExit2D()
    {
        isGrounded = false;
    }
   

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "coin")
        {
            if (PlayerPrefs.GetInt("sound") % 2 == 0)
            {
                FindObjectOfType<Audiomanager>().play("Coin");
            }
            
            // Particles spawn at this object's position, not at the coin's position.
            Instantiate(Controller.instance.coinParticals, transform.position, transform.rotation);
            StartCoroutine(WaitForParticles());
            Destroy(other.gameObject);
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 10);
            Controller.instance.Coins.text = PlayerPrefs.GetInt("Coins").ToString();
        }
        
        if (other.gameObject.tag == "box")
        {
            boxcollisioncount++;
            findBoxes = true;
            // A box trigger is counted and gets particles but is not destroyed; an invinsiblebox
            // is counted and destroyed without particles.
            Instantiate(Controller.instance.boxParticals, transform.position, transform.rotation);
        }
        if (other.gameObject.tag == "invinsiblebox")
        {
            boxcollisioncount++;
            findBoxes = true;
            Destroy(other.gameObject);
        }
        if (other.gameObject.tag == "circle")
        {
            
            circlecollisioncount = circlecollisioncount + 1;
            circlecollision = true;
        }
    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(0.3f);
       
    }
    IEnumerator WaitForParticles()
    {
        yield return new WaitForSeconds(0.3f);


    }
}
