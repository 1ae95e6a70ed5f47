/*
 * Holds one car's number, coin price, lock image and animator for the car shop.
 */
using UnityEngine;
[SerializeField]
public class CarManager : MonoBehaviour
{
    public int carNo;
    public int carPrice;
    public GameObject carimage;
    public Animator animator;

}
