/*
 * When the Player enters, counts one more star for this level and saves the level's best and the
 * profile total if that best improved. It then resets the counter, sets sceneName as the next
 * level and shows LevelEndUI on the canvas.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class LoadSceneScript : MonoBehaviour {

	public int sceneID;
	public string sceneName;

	void OnTriggerEnter(Collider coll)
	{
		if (coll.tag == "Player")
        {
            ProfileStatus.instance.StarsCurrentLevel++;

            // For example, a saved best of 1 and a current count of 3 add 2 to the profile total
            // and store 3 as the new best.
            if (ProfileStatus.instance.StarsCurrentLevel > ProfileStatus.instance.starsLevels[sceneID])
            {
                Debug.Log("current level just ended: " + ProfileStatus.instance.StarsCurrentLevel);
                ProfileStatus.instance.StarsProfile += (byte)(ProfileStatus.instance.StarsCurrentLevel - ProfileStatus.instance.starsLevels[sceneID]);
                ProfileStatus.instance.starsLevels[sceneID] = ProfileStatus.instance.StarsCurrentLevel;
                ProfileStatus.instance.Save("StarLevel" + sceneID, ProfileStatus.instance.starsLevels[sceneID]);
                ProfileStatus.instance.Save("TotalStars", ProfileStatus.instance.StarsProfile);
            }
            // Reset so the next level starts counting from zero.
            ProfileStatus.instance.StarsCurrentLevel = 0;
            GameFlowFuntions.instance.setNextLevel(sceneName);
            GameObject go = Instantiate(Resources.Load<GameObject>("LevelEndUI"), Vector3.zero, Quaternion.identity);
            // Passing false keeps the UI's local layout instead of its world position.
            go.transform.SetParent(FindObjectOfType<Canvas>().transform, false);
		}
	}
}
