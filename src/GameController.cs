/*
 * Keeps one instance that persists across scenes and holds run statistics. These are deaths, the
 * latest run, a running total of runs, and a record loaded from the PlayerPrefs key Record. Start
 * also registers a virtual Crouch button with CnControls.
 */
using UnityEngine;
using CnControls;

public class GameController : MonoBehaviour {

    public static GameController instance;

    public int deaths;
    public float Record;
    public float thisRun;
    public float totalRuns;

    void Awake () 
    {
        if (GameController.instance != null)
        {
            Destroy(gameObject);
            return;
        }
        // The first copy stays; a copy loaded with its scene again removes itself.
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    // Use this for initialization
    void Start () 
    {
        VirtualButton crouchVrButton = new VirtualButton("Crouch");
        CnInputManager.RegisterVirtualButton(crouchVrButton);

        deaths = 0;
        // GetFloat returns 0 when the key was never saved.
        Record = PlayerPrefs.GetFloat("Record");
    }

    public void setRecord(float distance)
    {
        // Sets only the field; nothing is written to PlayerPrefs here.
        Record = distance;
    }

    /// <summary>
    /// For example, runs of 10 and 5 leave thisRun 5, totalRuns 15 and deaths 2.
    /// </summary>
    public void DeathCounterAdd(float run)
    {
        thisRun = run;
        totalRuns += run;
        deaths++;
    }

    public float getRecord()
    {
        return Record;
    }



}
