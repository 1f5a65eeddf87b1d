/*
 * Shows the finished run's distance and the stored record, saves a new record when it is beaten,
 * and handles the menu and retry buttons. Both buttons set Time.timeScale back to 1, because that
 * value stays in effect across scene loads.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;

//Shows score / best score
public class EndGame : MonoBehaviour {

    public Text score;
    
    //When the end game GUI loads also adds new score if bigger than previous and save it
    void Start()
    {
        if (FindObjectOfType<PauseMenu>() != null)
            Destroy(FindObjectOfType<PauseMenu>().gameObject);
        
        // Distances are rounded to one decimal, so 12.36 shows as 12.4M.
        score.text = "Current Run: " + Math.Round(GameController.instance.thisRun, 1).ToString() +
            "M\nYour Record: " + Math.Round(GameController.instance.getRecord(), 1).ToString() + "M\n";
        
        // The label above already shows the old record, because it is built before this update
        // runs.
        if (GameController.instance.getRecord() < GameController.instance.thisRun)
        {
            score.text += "NEW RECORD!!!\n" + GameController.instance.thisRun;
            // PlayerPrefs is written first, then the controller gets the same value, so later
            // getRecord calls see it without a reload.
            PlayerPrefs.SetFloat("Record", GameController.instance.thisRun);
            GameController.instance.setRecord(GameController.instance.thisRun);
        }
    }

    public void ShowAd()
    {
    }
    
    public void Menu()
    {
        FindObjectOfType<AdControl>().TryToShowShared();
        Time.timeScale = 1;
        SceneManager.LoadScene("MainMenu");
    }
    
    public void TryAgain()
    {
        // Random.Range with int bounds excludes 6, so the death threshold is 3, 4 or 5 and is
        // drawn again on each retry. Reaching it, or reaching 450 runs, tries an ad and resets
        // both counters.
        if (GameController.instance.deaths >= UnityEngine.Random.Range(3, 6) || GameController.instance.totalRuns >= 450)
        {
            FindObjectOfType<AdControl>().TryToShowShared();
            GameController.instance.deaths = 0;
            GameController.instance.totalRuns = 0;
        }
       
        SceneManager.LoadScene("Runner");
        Time.timeScale = 1;
    }
}
