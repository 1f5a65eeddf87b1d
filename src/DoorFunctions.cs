/*
 * Each frame, slides the door toward its start position or toward start plus doorOpenOffset, at
 * speed units per second. setDoor(true) selects the open position.
 */
using UnityEngine;

public class DoorFunctions : MonoBehaviour {

	Vector3 doorOriginalPosition;
	Vector3 doorOpenedPosition;
	Vector3 moveTarget;
	public Vector3 doorOpenOffset;
	public float speed;
	bool opened;

	public void setDoor(bool b)
	{
		moveTarget = b ? doorOpenedPosition : doorOriginalPosition;

	}

	void Start()
	{
		doorOriginalPosition =  transform.position;
		// Both ends are fixed from the Start position.
		doorOpenedPosition = transform.position + doorOpenOffset;
		moveTarget = doorOriginalPosition;
	}

	void Update()
	{
		if(transform.position != moveTarget)
			transform.position = Vector3.MoveTowards(transform.position, moveTarget, speed * Time.deltaTime); 
			
	}
}
