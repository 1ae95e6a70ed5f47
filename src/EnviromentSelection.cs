/*
 * Activates the child background that matches the saved theme index and hides the others. setAll
 * is public so ThemeUnlocker can redraw it after a theme is picked.
 */
using UnityEngine;

public class EnviromentSelection : MonoBehaviour
{
    private GameObject[] BackgroundList;
    private int index;
    public static EnviromentSelection instance;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        setAll();
    }
    public void setAll()
    {
        index = PlayerPrefs.GetInt("Themeselected");

        // The list is rebuilt on each call, so children added since the last call are included.
        BackgroundList = new GameObject[transform.childCount];

        for (int i = 0; i < transform.childCount; i++)
            BackgroundList[i] = transform.GetChild(i).gameObject;

        foreach (GameObject go in BackgroundList)
            go.SetActive(false);

        // Themeselected must be below the child count, or the lookup throws.
        if (BackgroundList[index])
            BackgroundList[index].SetActive(true);
    }

}
