using UnityEngine;

/// <summary>
/// Drives the selected car from the button state in Speedmanager, and saves the distance driven.
/// </summary>
public class CarController : MonoBehaviour
{
    public static CarController instance;
    public Rigidbody2D rb;
    public float speed = 20f;
    public float brakeForce = 20f;
    public float rotationSpeed = 100f;
    private float startX;
    private int totalDistance;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        startX = transform.position.x;
        totalDistance = PlayerPrefs.GetInt("Totaldistance");
    }

    // Update is called once per frame
    void Update()
    {
        if (Speedmanager.instance.speedDown)
        {
            rb.AddForce(new Vector2(speed, 0));
        }
        if (Speedmanager.instance.breakDown)
        {
            rb.AddForce(new Vector2(-brakeForce, 0));
        }
        if (Speedmanager.instance.leftRotation)
        {
            rb.AddTorque(rotationSpeed);
        }
        if (Speedmanager.instance.rightRotation)
        {
            rb.AddTorque(-rotationSpeed);
        }
        // Metres driven this run, not below 0 when the car rolls back past its start.
        int distance = Mathf.RoundToInt(transform.position.x - startX);
        if (distance < 0)
        {
            distance = 0;
        }
        PlayerPrefs.SetInt("distance", distance);
        PlayerPrefs.SetInt("Totaldistance", totalDistance + distance);
    }
}
