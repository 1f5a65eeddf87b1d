/*
 * Forwards LoadNextLevel calls to the GameFlowFuntions singleton.
 */
using UnityEngine;

public class LoadLevelManager : MonoBehaviour {

	public LoadLevelManager()
	{
		
	}

	public void LoadNextLevel()
	{
		GameFlowFuntions.instance.LoadNextLevel ();
	}
}
