/*
 * Shows a loading panel and loads the GamePlay scene asynchronously while a slider shows progress.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadingScreen : MonoBehaviour
{
    public GameObject LoadScreenObj;
    public Slider slider;
    AsyncOperation async;
    public static LoadingScreen instance;
    void Start()
    {
        instance = this;
    }

    public void LoadScreenExample()
    {
        LoadScreenObj.SetActive(true);
        StartCoroutine(LoadGamePlay());
        
    }
    IEnumerator LoadGamePlay()
    {
        
       async = SceneManager.LoadSceneAsync("GamePlay");
        // With activation held back, Unity stops progress at 0.9 until activation is allowed.
        async.allowSceneActivation = false;
        while (!async.isDone)
        {
            slider.value = async.progress;
            // Reaching 0.9 means loading has finished. The slider is filled and the scene is
            // allowed to switch, which makes isDone true a few frames later.
            if (async.progress == 0.9f)
            {
                slider.value = 1f;
                async.allowSceneActivation = true;
                Time.timeScale = 1;

            }
            yield return null; 
        }
        
    }
}
