/*
 * Handles the main menu buttons by switching which panel GameObject is active, and forwards scene
 * loads to the GameFlowFuntions singleton. The sound and UI-scale settings are read from and
 * written back through the ProfileStatus singleton, which must already exist, and are stored in
 * PlayerPrefs. The sprites held here are read by Level buttons when they pick their look.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenuFunctions : MonoBehaviour {

    public Sprite locked;
    public Sprite oneStart;
    public Sprite twoStars;
    public Sprite threeStars;
    public Sprite neverPlayed;
    public Sprite soundOFF;
    public Sprite soundON;

    public GameObject MainMenu;
    public GameObject LevelSelect;
    public GameObject AboutText;
    public GameObject Settings;
    public GameObject RunnerDif;
    public Button sound;

    void Start()
    {
        sound.image.sprite = ProfileStatus.instance.SoundVolume ? soundON : soundOFF;

        UpdateButtons();
    }
    
    public void GoMP()
    {
        GameFlowFuntions.instance.LoadLevelFromMenu("MultiplayerMenu");
    }

    public void PlayGame()
    {
        MainMenu.SetActive(false);
        LevelSelect.SetActive(true);
    }

    public void About()
    {
        MainMenu.SetActive(false);
        AboutText.SetActive(true);
    }

    public void Exit()
    {
        Application.Quit();
    }

	public void Configurations()
	{
		MainMenu.SetActive(false);
		Settings.SetActive(true);
	}
	
	/// <summary>
	/// Deactivates all four sub-panels, whichever one is open, then shows the main panel.
	/// </summary>
	public void ReturnToMain()
	{
        RunnerDif.SetActive(false);
        AboutText.SetActive(false);
		Settings.SetActive(false);
		LevelSelect.SetActive(false);
		MainMenu.SetActive(true);
	}

    public void PlayRunner()
    {
        MainMenu.SetActive(false);
        RunnerDif.SetActive(true);
    }

    public void loadRunner(int i)
    {
        GameFlowFuntions.instance.LoadLevelFromMenu("Runner");
    }
	
    public void Sound()
    {
        ProfileStatus.instance.SoundVolume = !ProfileStatus.instance.SoundVolume;
        // The stored value is inverted: sound on saves 0 and off saves 1, which matches
        // ProfileStatus.Load reading 0 as on.
        ProfileStatus.instance.Save("Sound", ProfileStatus.instance.SoundVolume ? 0 : 1);

        sound.image.sprite = ProfileStatus.instance.SoundVolume ? soundON : soundOFF;

        // Turns the SoundController's manager component on or off to match the new setting.
        FindObjectOfType<SoundController>().manager.enabled = ProfileStatus.instance.SoundVolume;
    }

    public void LoadLevelFromMenu(string name)
    {
        Debug.Log(gameObject.name);
        GameFlowFuntions.instance.LoadLevelFromMenu(name);
    }

    public void UpdateButtons()
    {
        Level[] all = FindObjectsOfType<Level>();

        for (int i = 0; i < all.Length; i++)
        {
            // Only interactivity changes here; Level.UpdateButton handles the sprite and the
            // label.
            all[i].gameObject.GetComponent<Button>().interactable = ProfileStatus.instance.StarsProfile >= all[i].StarsNeeded;
        }
    }

    public void UIScaleUpdate()
    {
        // Takes the value of whichever Slider FindObjectOfType returns, saves it, and applies it
        // as the InputCanvas scaler's match factor, where 0 matches width and 1 matches height.
        ProfileStatus.instance.UIScale = FindObjectOfType<Slider>().value;
        ProfileStatus.instance.Save("UIScale", ProfileStatus.instance.UIScale);
        GameObject.FindGameObjectWithTag("InputCanvas").GetComponent<CanvasScaler>().matchWidthOrHeight = ProfileStatus.instance.UIScale;
    }

    public void Erase()
    {
        // Clears every PlayerPrefs key, including stars, sound, UI scale and the run record, and
        // then quits.
        PlayerPrefs.DeleteAll();
        Application.Quit();
    }
}
