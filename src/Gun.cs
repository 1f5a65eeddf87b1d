/*
 * When anything not tagged Player enters the trigger, spawns bullet at InstPos and destroys the
 * entering object.
 */
using UnityEngine;

public class Gun : MonoBehaviour {

	public GameObject bullet;
	public Transform InstPos;


	void OnTriggerEnter(Collider coll)
	{
		if (coll.tag != "Player") 
		{
			GameObject go = Instantiate (bullet, InstPos.position, bullet.transform.rotation);
            // The sign of the grandparent's x scale sets the bullet's x sign, which
            // BulletBehaviour reads to pick its direction.
            go.transform.localScale = new Vector3(Mathf.Sign(transform.parent.gameObject.transform.parent.localScale.x) * bullet.transform.localScale.x, 1 * bullet.transform.localScale.y, 1 * bullet.transform.localScale.z);
            Destroy (coll.gameObject);
		}
	} 
}
