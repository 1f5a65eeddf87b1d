/*
 * Drives one level-select button from the shared profile. Start finds the child Text and calls
 * UpdateButton, which compares the profile's total stars with StarsNeeded. An unlocked level gets
 * the sprite for the stars earned on it, taken from the scene's MainMenuFunctions, plus its
 * number. A locked level loses its label and gets the locked sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level : MonoBehaviour {

    //Level Number
    public int LevelID;
    public int StarsRecord;
    public int StarsNeeded;

    public Text ButtonText;

    void Start()
    {
        ButtonText = GetComponentInChildren<Text>();
        UpdateButton();
    }

    public void UpdateButton()
    {
        if (ProfileStatus.instance.StarsProfile >= StarsNeeded)
        {
            // LevelID indexes starsLevels, which ProfileStatus sizes at 17, so it must be between
            // 0 and 16.
            byte n = ProfileStatus.instance.starsLevels[LevelID];
            Debug.Log(n);
            switch (n)
            {
                case 1:
                    gameObject.GetComponent<Button>().image.sprite = FindObjectOfType<MainMenuFunctions>().oneStart;
                    break;
                case 2:
                    gameObject.GetComponent<Button>().image.sprite = FindObjectOfType<MainMenuFunctions>().twoStars;
                    break;
                case 3:
                    gameObject.GetComponent<Button>().image.sprite = FindObjectOfType<MainMenuFunctions>().threeStars;
                    break;
                // Zero, or any value above 3, falls through to the never-played sprite.
                default:
                    gameObject.GetComponent<Button>().image.sprite = FindObjectOfType<MainMenuFunctions>().neverPlayed;
                    break;
            }

            // The number shown counts from one: LevelID 0 displays 1.
            ButtonText.text = (LevelID + 1).ToString();
        }
        else
        {
            // Destroys only the Text component, not its GameObject.
            Destroy(ButtonText);
            gameObject.GetComponent<Button>().image.sprite = FindObjectOfType<MainMenuFunctions>().locked;
        }
    }
}
