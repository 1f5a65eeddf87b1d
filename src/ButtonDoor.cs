/*
 * On trigger entry, moves the button by offset and the door by doorOffset, both measured from
 * their Start positions, at 1 and 5 units per second. With returnWhenNotOn, leaving stops that
 * motion and both slide back each frame. Otherwise, once both arrive, the button object and this
 * component are destroyed.
 */
using UnityEngine;

public class ButtonDoor : MonoBehaviour {
	
	public GameObject button;
	public GameObject door;

	private Vector3 target;
	private Vector3 doorTarget;

	public bool returnWhenNotOn;

	public Vector3 offset;
	public Vector3 doorOffset;
	private Vector3 doorOriginalPosition;
	private Vector3 buttonOriginalPosition;

	private bool move = false;

	// Use this for initialization
	void Start () 
	{
		buttonOriginalPosition = button.transform.position;
		doorOriginalPosition = door.transform.position;
	}

	void OnTriggerEnter(Collider coll)
	{
		move = true;
		Debug.Log (button.transform.position);
		// Targets are offsets from the original positions, so a second entry before arrival keeps
		// the same goal.
		target = offset + buttonOriginalPosition;
		doorTarget =  doorOffset + doorOriginalPosition;
	}

	void OnTriggerExit(Collider coll)
	{
		// Without returnWhenNotOn, leaving has no effect, so the motion carries on to the end.
		if (returnWhenNotOn)
			move = false;
	}

	void Update()
	{
		if (move) 
		{
			// Keeps stepping until both have arrived; the door's faster speed means it usually
			// arrives first.
			if (target != button.transform.position || door.transform.position != doorTarget) {
				button.transform.position = Vector3.MoveTowards (button.transform.position, target, 1 * Time.deltaTime);
				door.transform.position = Vector3.MoveTowards (door.transform.position, doorTarget, 5 * Time.deltaTime);
			} 
			else if(!returnWhenNotOn)
			{
				Destroy (button);
				Destroy (this);
			}


		}
		else if (returnWhenNotOn)
		{
			// Runs every frame while not moving; once at the originals, MoveTowards leaves the
			// positions unchanged.
			button.transform.position = Vector3.MoveTowards (button.transform.position, buttonOriginalPosition, 1 * Time.deltaTime);
			door.transform.position = Vector3.MoveTowards (door.transform.position, doorOriginalPosition, 5 * Time.deltaTime);
		}
		
	}
}
