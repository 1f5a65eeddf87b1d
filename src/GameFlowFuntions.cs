/*
 * Loads the scene named in NextLevel asynchronously. Before loading it may show an AdControl ad:
 * always when returning to the menu, and on two in three next-level loads. Setting NextLevel with
 * setNextLevel before LoadNextLevel picks the scene. Loading from the menu is refused when the
 * star requirement exceeds the profile's stars.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class GameFlowFuntions : MonoBehaviour
{
    public static GameFlowFuntions instance;

    public void Awake()
    {
        // Whichever instance ran Awake last ends up stored in instance.
        if (instance != null)
        {
            instance = new GameFlowFuntions();
        }
        instance = this;
    }

    string NextLevel;

    public void setNextLevel(string s)
    {
        NextLevel = s;
    }

    int startNeeded;

    public void ReturnToMenu()
    {
        NextLevel = "MainMenu";
        // When a RunController exists, the shared ad chain is tried instead of the interstitial
        // chain.
        if (FindObjectOfType<RunController>() != null)
            FindObjectOfType<AdControl>().TryToShowShared();
        else
            FindObjectOfType<AdControl>().TryShowAd();
        StartCoroutine("loadScene");
    }

    IEnumerator loadScene()
    {
        AsyncOperation load = SceneManager.LoadSceneAsync(NextLevel);
        load.allowSceneActivation = false;
        while(!load.isDone)
        { 
            // With activation held off, Unity stops loading at progress 0.9; activation is then
            // allowed, so the scene switches on the next step.
            if (load.progress == 0.9f)
                load.allowSceneActivation = true;
            yield return null;
        }
    }

    public void LoadNextLevel()
    {
        // The integer Range excludes its upper bound, giving 0, 1 or 2, so an ad is tried unless
        // the roll is 1.
        if (Random.Range(0, 3) != 1)
            FindObjectOfType<AdControl>().TryShowAd();

        StartCoroutine("loadScene");
    }

    public void Restart()
    {
        NextLevel = SceneManager.GetActiveScene().name;
        StartCoroutine("loadScene");
    }

    public void setStartNeeded(int i)
    {
        startNeeded = i;
    }
    public void LoadLevelFromMenu(string name)
    {
        // For example, startNeeded 5 with 3 profile stars logs "denied" and loads nothing.
        if (startNeeded > ProfileStatus.instance.StarsProfile)
        {
            Debug.Log("denied");
            return;
        }
        NextLevel = name;
        StartCoroutine("loadScene");
    }
}
