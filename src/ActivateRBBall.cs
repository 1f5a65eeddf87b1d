using UnityEngine;

/// <summary>
/// for the big ball you have to break in the quest. something powers its rigidbody up.
/// </summary>
public class ActivateRBBall : MonoBehaviour {
    bool move;
    Vector3 pos;
    public GameObject rigidbody;
    public GameObject Button;
    public Vector3 moveTarget;
    private void OnTriggerEnter(Collider coll) {
        rigidbody.GetComponent<Rigidbody>().useGravity = true;
        // The target is fixed once, at trigger time, as an offset from where the button is then.
        pos = Button.transform.position + moveTarget;
        move = true;
    }
    private void Update() {
        if (move) {
            // MoveTowards lands exactly on pos, so this equality ends the slide at 3 units per
            // second. Then the button and this script are removed.
            if (Button.transform.position != pos) {
                Button.transform.position = Vector3.MoveTowards(Button.transform.position, pos, 3 * Time.deltaTime);
            } else {
                Destroy(Button);
                Destroy(this);
            }
        }
    }
}
