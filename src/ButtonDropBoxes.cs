/*
 * On trigger entry, releases the parent's child rigidbodies to physics, then slides this object to
 * targetPos at 3 units per second and destroys it there.
 */
using UnityEngine;

public class ButtonDropBoxes : MonoBehaviour {

	public GameObject parent;
	private Rigidbody[] objs;

	private bool move = false;

	public Vector3 targetPos;

	void Start()
	{
		objs = parent.GetComponentsInChildren<Rigidbody> ();
	}

	void OnTriggerEnter(Collider coll)
	{
		move = true;
		for (int i = 0; i < objs.Length; i++) {
			// Skips bodies destroyed since Start, which compare equal to null.
			if (objs [i] != null)
				objs [i].isKinematic = false;
		}


	}
	void Update()
	{
		if (!move)
			return;
		transform.position = Vector3.MoveTowards (transform.position, targetPos, 3 * Time.deltaTime);
		if (targetPos == transform.position)
			Destroy (gameObject);
	}
}
