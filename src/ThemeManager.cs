/*
 * Holds one theme's number, coin price, lock image and animator for the theme shop.
 */
using UnityEngine;
[SerializeField]
public class ThemeManager : MonoBehaviour
{
    public int themeNo;
    public int themePrice;
    public GameObject image;
    public Animator animator;

}
