/*
 * When a Player-tagged object collides, moves the platform to the Default layer, lets its
 * Rigidbody fall, then removes this component.
 */
using UnityEngine;

public class DropablePlatforms : MonoBehaviour
{


    FixedJoint joint;

    // Use this for initialization
    void Start()
    {
        joint = GetComponent<FixedJoint>();
    }


    void OnCollisionEnter(Collision coll)
    {
        Debug.Log("coll");
        if (coll.transform.tag == "Player")
        {
            transform.gameObject.layer = LayerMask.NameToLayer("Default");    

            transform.GetComponent<Rigidbody>().isKinematic = false;
            Destroy(this);
        }
    }

}
