/*
 * Hides the mesh when anything enters the trigger and shows it on exit.
 */
using UnityEngine;

public class SecretRoomTrigger : MonoBehaviour {



	void OnTriggerEnter(Collider coll)
	{
		GetComponent<MeshRenderer>().enabled = false;
	}
	void OnTriggerExit(Collider coll)
	{
		GetComponent<MeshRenderer>().enabled = true;
	}
}
