/*
 * Activates only the child at the saved Level index. LevelManager sets that index, and EndGame can
 * raise it to 10, so each reachable value needs a child.
 */
using UnityEngine;

public class GamePlay : MonoBehaviour
{
    private GameObject[] GameList;
    private int index;

    // Start is called before the first frame update
    void Start()
    {
        index = PlayerPrefs.GetInt("Level");

        GameList = new GameObject[transform.childCount];

        for (int i = 0; i < transform.childCount; i++)
            GameList[i] = transform.GetChild(i).gameObject;

        foreach (GameObject go in GameList)
            go.SetActive(false);

        if (GameList[index])
            GameList[index].SetActive(true);

    }

}
