/*
 * On any trigger entry, moves this object toward the target's position at that moment, at speed
 * units per second. On arrival it destroys toBeDestroyed and this component.
 */
using UnityEngine;

public class ButtonDisableGameObject : MonoBehaviour {

	public GameObject toBeDestroyed;

    public Transform target;

	public float speed;

	private Vector3 targetPos;

	private bool move = false;

	void OnTriggerEnter(Collider coll)
	{
		targetPos = target.position;
		move = true;
	}
	void Update()
	{
		if (!move)
			return;
		transform.position = Vector3.MoveTowards(transform.position, targetPos, speed * Time.deltaTime);
		if (targetPos == transform.position) 
		{
			Destroy (toBeDestroyed);
			Destroy (this);
		}
	}
}
