/*
 * Empty component; its presence tells PauseMenu the scene is the runner mode.
 */
using UnityEngine;

public class RunController : MonoBehaviour
{



}
