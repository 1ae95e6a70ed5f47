/*
 * Holds the held-button states for the driving controls. UI press and release handlers set each
 * flag true or false. The speed button also turns the selected car's animator on while held and
 * off when released.
 */
using UnityEngine;

public class Speedmanager : MonoBehaviour
{
    public static Speedmanager instance;
    public bool speedDown;
    public bool breakDown;
    public bool leftRotation;
    public bool rightRotation;
    public Animator[] Cycleani;
    private int index;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        speedDown = false;
        breakDown = false;
        leftRotation = false;
        rightRotation = false;
        // Cycleani needs one animator per car index, because the saved car selection picks the
        // entry.
        index = PlayerPrefs.GetInt("carselected");
        // The animator starts off, so it runs only between SpeedDown and SpeedUp.
        Cycleani[index].enabled = false;

    }
    public void SpeedDown()
    {
        Cycleani[index].enabled = true ;
        speedDown = true;
    }
    public void SpeedUp()
    {
        Cycleani[index].enabled = false;
        speedDown = false;
    }
    public void BreakDown()
    {
        breakDown = true;
    }
    public void BreakUp()
    {
        breakDown = false;
    }

    public void leftRotationDown()
    {
        leftRotation = true;

    }
    public void leftRotationUp()
    {
        leftRotation = false;
    }
    public void rightRotationDown()
    {
        rightRotation = true;

    }
    public void rightRotationUp()
    {
        rightRotation = false;
    }

}
