/*
 * Holds three difficulty-named values set in the inspector; AddTime does nothing.
 */
using UnityEngine;

public class MyDeathTrigger : MonoBehaviour {

    public float Easy, Normal, Hard;

    public void AddTime()
    {
    }
}
