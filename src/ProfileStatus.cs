/*
 * Keeps the player's profile in a singleton that survives scene loads: per-level stars, total
 * stars, sound and UI scale. Awake registers the instance. Start sizes the level array to 17,
 * loads every value from PlayerPrefs and then opens MainMenu. Other scripts call Save to write
 * single keys.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ProfileStatus : MonoBehaviour {

    public static ProfileStatus instance;

    public int sceneID;
    public byte[] starsLevels;

    public byte StarsProfile;
    public byte StarsCurrentLevel;

    public bool SoundVolume;

    public float UIScale;

    public void Awake()
    {
        if (instance != null)
            instance = new ProfileStatus();
        instance = this;

        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        starsLevels = new byte[17];
        Load();

        SceneManager.LoadScene("MainMenu");
    }

    void Load()
    {
        for (int i = 0; i < starsLevels.Length; i++)
        {
            // Missing keys read as 0, so a fresh profile has no stars on any level.
            starsLevels[i] = (byte)PlayerPrefs.GetInt("StarLevel" + i);
        }

        // Sound is stored inverted: 0, which is also PlayerPrefs' default for a missing key, means
        // on.
        SoundVolume = PlayerPrefs.GetInt("Sound") == 0 ? true : false;
        StarsProfile = (byte)PlayerPrefs.GetInt("TotalStars");
        // A missing UIScale key reads as 0.
        UIScale = PlayerPrefs.GetFloat("UIScale");
    }

    void saveAllData()
    {
        for (int i = 0; i < starsLevels.Length; i++)
        {
            PlayerPrefs.SetInt("StarLevel" + i, starsLevels[i]);
        }

        PlayerPrefs.SetInt("Sound", SoundVolume ? 0 : 1);
        PlayerPrefs.SetInt("TotalStars", StarsProfile);
    }

    public void Save(string s, int i)
    {
        PlayerPrefs.SetInt(s, i);
    }
    public void Save(string s, float f)
    {
        PlayerPrefs.SetFloat(s, f);
    }

    
}
