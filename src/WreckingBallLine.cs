/*
 * Draws a line from this object's starting position to the ball; only the ball end is updated each
 * frame.
 */
using UnityEngine;

public class WreckingBallLine : MonoBehaviour {

    LineRenderer ln;
    public GameObject ball;

    void Start()
    {
        ln = GetComponent<LineRenderer>();
        ln.SetPosition(0, transform.position);
    }

    void Update()
    {
        ln.SetPosition(1, ball.transform.position);
    }
}
