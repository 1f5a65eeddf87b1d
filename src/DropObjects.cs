using UnityEngine;

/// <summary>
/// Holds a reference only; it has no behaviour of its own.
/// </summary>
public class DropObjects : MonoBehaviour {

	public GameObject ToBeDropped;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
