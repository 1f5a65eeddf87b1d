/*
 * Runs the assigned UnityEvent when rayActionMethod is called and resets the renderer to
 * redMaterial on rayActionUndo, while TurnToBlack swaps in blackMaterial.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class ActivatedByRay : MonoBehaviour, IRayAction
{
    public Material blackMaterial;
    public Material redMaterial;
    public UnityEvent function;
    public void TurnToBlack()
    {
        GetComponent<Renderer>().material = blackMaterial;
    }
    public void rayActionMethod()
    {
        if(function != null)
            function.Invoke();
        
    }
    public void rayActionUndo()
    {
        Debug.Log("undo");
        GetComponent<Renderer>().material = redMaterial;
    }
}
