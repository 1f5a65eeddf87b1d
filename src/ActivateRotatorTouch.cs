/*
 * Enables the Rotator on RotatorObject only while the mouse is held down on this object's
 * collider.
 */
using UnityEngine;

public class ActivateRotatorTouch : MonoBehaviour {
    Rotator rotator;
    public GameObject RotatorObject;
	void Start () {
        rotator = RotatorObject.GetComponent<Rotator>();
	}
    private void OnMouseDown() {
        rotator.enabled = true;
    }
    private void OnMouseUp() {
        rotator.enabled = false;
    }
}
