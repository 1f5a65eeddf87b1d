/*
 * Runs the pause UI in both single-player and multiplayer. Pause and Resume swap the two UI roots
 * and set timeScale to 0 or 1. BackToMenu restores time, submits an unfinished multiplayer run
 * when it is the local player's turn, chooses an ad call by scene type, and loads the multiplayer
 * menu. Sound flips and saves the sound setting. Reset reloads the Runner scene or respawns the
 * player.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

using GooglePlayGames.BasicApi.Multiplayer;

/// <summary>
/// Script para controlar o menu de pausa tanto do singleplayer
/// quanto do multiplayer
/// </summary>
public class PauseMenu : MonoBehaviour {

    public Button sound;
    public Sprite on, off;
    public GameObject PausedUI;
    public GameObject PlayingUI;

    void Start()
    {
        // The button icon reflects the saved sound setting.
        sound.image.sprite = (ProfileStatus.instance.SoundVolume) ? on : off;
    }

    //Esse método pausa o game e mostra a UI do menu de pausa (cadeado + botões)
    public void Pause()
    {
        PlayingUI.SetActive(false);
        PausedUI.SetActive(true);
        // Stops physics and scaled time, so a recording GhostRecord adds no frames or run time
        // while paused.
        Time.timeScale = 0;
    }
    //Esse é o Resume espera que apareça a UI
    public void Resume()
    {
        PlayingUI.SetActive(true);
        PausedUI.SetActive(false);
        Time.timeScale = 1;
    }

    public void BackToMenu()
    {
        PlayingUI.SetActive(false);
        PausedUI.SetActive(false);
        Time.timeScale = 1;
        // A GhostRecord or GhostBehaviour in the scene marks a multiplayer scene.
        if ( FindObjectOfType<GhostRecord>() != null || FindObjectOfType<GhostBehaviour>() != null)
        {
            if (MultiplayerController.Instance.CurrentMatch.TurnStatus == TurnBasedMatch.MatchTurnStatus.MyTurn)
            {
                // Passing false submits the run without spawning the end-run UI, since the scene
                // is being left.
                FindObjectOfType<GhostRecord>().Die(false);
            }
        }

        if(FindObjectOfType<GhostRecord>() != null || FindObjectOfType<GhostBehaviour>() != null || FindObjectOfType<RunController>() != null)
        {
            FindObjectOfType<AdControl>().TryToShowShared();
        }
        else
        {
            FindObjectOfType<AdControl>().TryShowAd();
        }

        SceneManager.LoadScene("MultiplayerMenu");
    }

    public void Sound()
    {
        ProfileStatus.instance.SoundVolume = !ProfileStatus.instance.SoundVolume;
        // Saves 0 when sound is on and 1 when it is off.
        ProfileStatus.instance.Save("Sound", ProfileStatus.instance.SoundVolume ? 0 : 1);
        FindObjectOfType<SoundController>().manager.enabled = ProfileStatus.instance.SoundVolume;
        sound.image.sprite = (ProfileStatus.instance.SoundVolume) ? on : off;
    }

    public void Reset()
    {
        if (FindObjectOfType<RunController>())
        {
            Debug.Log("Reset");
            Time.timeScale = 1;
            // LoadScene takes effect later, so the respawn check below still runs in this call.
            SceneManager.LoadScene("Runner");
        }

        ControlledCapsuleCollider controller = GameObject.FindGameObjectWithTag("Player").GetComponent<ControlledCapsuleCollider>();
        if (controller != null &&
            controller.AreCollisionsActive())
        {
            Debug.Log("Death triggered by: " + transform.name);
            if (InSceneLevelSwitcher.Get())
            {
                InSceneLevelSwitcher.Get().Respawn();
            }
        }
    }
}
