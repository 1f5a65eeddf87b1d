using UnityEngine;

/// <summary>
/// Has no behaviour of its own; the methods are empty.
/// </summary>
public class EndLevelMenu : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
