/*
 * One frame after starting, adds a Rigidbody and pushes the object with an impulse of 20,
 * rightward for positive x scale, otherwise leftward.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BulletBehaviour : MonoBehaviour {

    IEnumerator Start()
    {
        yield return null;
        if (gameObject.transform.localScale.x > 0)
            gameObject.AddComponent<Rigidbody>().AddForce(Vector3.right * 20, ForceMode.Impulse);
        else
            gameObject.AddComponent<Rigidbody>().AddForce(Vector3.left * 20, ForceMode.Impulse);
    }

}
