/*
 * Shows only the child object at the saved car index and hides every other child of this transform
 * once the scene starts.
 */
using UnityEngine;

public class CarSelection : MonoBehaviour
{
    public static CarSelection instance;
    public GameObject[] CharacterList;
    private int index;
    // Start is called before the first frame update
    void Start()
    {
        
        // An unset key reads as 0, so the first child is shown by default; the index must be below
        // the child count or the lookup throws.
        index = PlayerPrefs.GetInt("carselected");

        CharacterList = new GameObject[transform.childCount];

        for (int i = 0; i < transform.childCount; i++)
            CharacterList[i] = transform.GetChild(i).gameObject;

        foreach (GameObject go in CharacterList)
            go.SetActive(false);

        if (CharacterList[index])
            CharacterList[index].SetActive(true);
        
    }

}
