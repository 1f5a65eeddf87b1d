/*
 * Moves the platform in FixedUpdate toward start or target at speed units per second; it begins
 * aimed at start.
 */
using UnityEngine;

public class ButtonMovablePlatform : MonoBehaviour
{

    public Transform start, target;

    public float speed;

    Vector3 targetToMove;

    bool runningCoroutine;

    bool breakCoroutine;

    // Use this for initialization
    void Start()
    {
        targetToMove = start.position;
    }

    public void setMovement(bool m)
    {
        // True selects target. The position is read now, so later moves of either transform aren't
        // followed.
        targetToMove = m ? target.position : start.position;
    }
    
    void FixedUpdate()
    {
        if (transform.position != targetToMove)
            transform.position = Vector3.MoveTowards(transform.position, targetToMove, Time.fixedDeltaTime * speed);
    }

}
