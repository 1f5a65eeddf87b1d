/*
 * Pressure button that halts a laser while anything is inside its trigger. Entering sets the
 * laserTag's stopRay and starts sliding the button, at one unit per second, toward its original
 * position plus offset. When the last collider leaves, stopRay is cleared.
 */
using UnityEngine;

public class StopLaserButton : MonoBehaviour {

    Vector3 target;
    Vector3 doorTarget;
    laserTag LaserTag;
    bool move;
    int colliders;

    public GameObject laser;
    public bool returnWhenNotOn = false;
    public GameObject button;
    public Vector3 offset;
    Vector3 doorOriginalPosition;
    Vector3 buttonOriginalPosition;
    
    void Start()
    {
        LaserTag = laser.GetComponent<laserTag>();
        buttonOriginalPosition = button.transform.position;
    }

    void OnTriggerEnter(Collider coll)
    {
        colliders++;
        LaserTag.stopRay = true;
        move = true;
        // Target is taken from the button's original position, so a new entry keeps the same goal.
        target = offset + buttonOriginalPosition;
    }

    void OnTriggerExit(Collider coll)
    {
        // Counts the colliders inside, so the laser resumes only when the last one leaves: with
        // two inside, one exit leaves the count at 1 and returns early.
        if (--colliders > 0)
            return;
        LaserTag.stopRay = false;
        move = false;
    }

    void Update()
    {
        if (move)
        {
            if (target != button.transform.position)
                button.transform.position = Vector3.MoveTowards(button.transform.position, target, Time.deltaTime);
            else if (!returnWhenNotOn)
            {
                // Once this script is destroyed its OnTriggerExit no longer runs, so stopRay stays
                // set and the laser stays stopped.
                Destroy(button);
                Destroy(this);
            }
        }
        else
        if (returnWhenNotOn)
            button.transform.position = Vector3.MoveTowards(button.transform.position, buttonOriginalPosition, Time.deltaTime);
    }
}
