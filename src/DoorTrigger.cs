/*
 * On any trigger entry, moves the door's local position toward close or open, chosen by CloseDoor,
 * at speed units per second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DoorTrigger : MonoBehaviour {

	public bool CloseDoor;
	public Vector3 open;
	public Vector3 close;
	public GameObject door;

	public float speed;

	void OnTriggerEnter(Collider coll)
	{
        Debug.Log("coll");
        // Each entry starts another coroutine alongside any that are still running.
        StartCoroutine("moveDoor");
	}

	IEnumerator moveDoor()
	{
		Vector3 target = CloseDoor ? close : open;

		while (door.transform.localPosition != target) 
		{
			door.transform.localPosition = Vector3.MoveTowards (door.transform.localPosition, target, speed * Time.deltaTime);
			yield return null;
		}
	}
}
