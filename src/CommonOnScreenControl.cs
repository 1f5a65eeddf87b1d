using UnityEngine;

/// <summary>
/// Common functionality for all of on screen controls.
/// </summary>
public class CommonOnScreenControl : MonoBehaviour {

}
