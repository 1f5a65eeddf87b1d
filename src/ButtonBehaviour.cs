/*
 * Works as a pressure button that moves a separate Button object. Any trigger entry slides it
 * toward its start position plus offset and invokes function. Leaving the trigger can invoke
 * returnFunction and slide it back, but only when onlyWhenPressed is set. With hasTimeToReturn,
 * the return waits timeToReturn seconds, and entering again during that wait cancels it through
 * canReturn. Update does the movement at a fixed 2 units per second forward and 1 back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class ButtonBehaviour : MonoBehaviour {

	public GameObject Button;

	public Vector3 offset;

	private Vector3 buttonMoveTarget;
	private Vector3 originalPosition;

	public UnityEvent function;
	public UnityEvent returnFunction;

	public float speed = 2;

	public bool onlyWhenPressed;
	public bool hasTimeToReturn;
	public bool destroyAfterMove;

	private bool waitingToReturn = false;
	private bool canReturn = true;
	private bool activated = false;
	public float timeToReturn;
	private float returnToCenterSpeed;

	private bool move = false;
	private bool moveBack = false;

	// Use this for initialization
	void Start () 
	{
		// Both ends are fixed from the start position, so offset is applied once, not on each
		// press.
		buttonMoveTarget = offset + Button.transform.position;
		originalPosition = Button.transform.position;
		if (hasTimeToReturn)
			returnToCenterSpeed = timeToReturn;
	}


	void OnTriggerEnter(Collider coll)
	{
		Debug.Log ("trigger enter");
		// A second entry while an exit coroutine is still waiting clears canReturn, which makes
		// that coroutine stop without moving the button back.
		if (activated) 
		{
			Debug.LogError ("trigger enter");
			if (waitingToReturn)
				canReturn = false;
		} 
		else
			canReturn = true;

		activated = true;
		move = true;
		moveBack = false;
		function.Invoke ();
	}

	/// <summary>
	/// Returning IEnumerator makes Unity run this handler as a coroutine, so it can wait across
	/// frames.
	/// </summary>
	IEnumerator OnTriggerExit(Collider coll)
	{
		if (hasTimeToReturn) 
		{
			
			waitingToReturn = true;
			float t = Time.time + timeToReturn;
			while (Time.time <= t) 
			{
				Debug.Log ("t >= time");
				// The flag is restored before stopping, so the next exit can return normally.
				if (!canReturn) {
					canReturn = true;
					Debug.LogError ("break");
					yield break;
				}
				yield return null;
			}
			Debug.Log ("end while");

		}

		if (onlyWhenPressed) 
		{
			Debug.Log (canReturn);
			if(canReturn)
			{
				moveBack = true;
				move = false;
				activated = false;
				returnFunction.Invoke ();
			}
		}

	}

	void Update()
	{
		if (move) 
		{
			// Exact comparison works because MoveTowards lands precisely on the target on its last
			// step.
			if (Button.transform.position == buttonMoveTarget) 
			{
				if(destroyAfterMove)
					Destroy (this.gameObject);
				move = false;
			}
			else
				Button.transform.position = Vector3.MoveTowards(Button.transform.position, buttonMoveTarget, 2 * Time.deltaTime);
		}
		if (moveBack)
		{
			if (Button.transform.position == originalPosition) 
				moveBack = false;
			else
				Button.transform.position = Vector3.MoveTowards(Button.transform.position, originalPosition, 1 * Time.deltaTime);
		}
	}
}
