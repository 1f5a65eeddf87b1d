using UnityEngine;

/// <summary>
/// Verifica o índice do level em que vc está
/// </summary>
public class Segment : MonoBehaviour
{

    /// <summary>
    /// Begin and End mark a level segment's ends; Id is its index.
    /// </summary>
    public Transform Begin;
    public Transform End;
    public int Id;
}
