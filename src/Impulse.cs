/*
 * Applies a very large explosion force centred at (1,1,1) to the Rigidbody of whatever enters.
 */
using UnityEngine;

public class Impulse : MonoBehaviour {

	public float speed;
	public float returnSpeed;

	public float FinalZ;
	public float RestZ;

	void OnTriggerEnter(Collider coll)
	{
        Debug.Log("explode");
        coll.transform.gameObject.GetComponent<Rigidbody>().AddExplosionForce(1000000000, Vector3.one, 1000000);
	}
}
