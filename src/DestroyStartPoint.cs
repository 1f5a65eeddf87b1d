/*
 * Destroys this object once an object tagged Player is more than 50 units away.
 */
using UnityEngine;

public class DestroyStartPoint : MonoBehaviour {

	void Update()
	{
		if (GameObject.FindWithTag ("Player") != null) 
		{
			if (Vector3.Distance (transform.position, GameObject.FindWithTag ("Player").transform.position) > 50)
				Destroy (this.gameObject);
		}
	}
	
}
