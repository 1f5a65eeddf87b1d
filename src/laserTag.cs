/*
 * Sweeps a laser from origin toward a cycle of target transforms, draws it with a LineRenderer,
 * and reacts each frame to what the ray hits. A Player hit kills or respawns, depending on which
 * controller exists in the scene. An IRayAction hit is triggered, and undone once the ray leaves
 * it. While stopRay is set, the aim point freezes and the drawn end is not updated, but the
 * raycast still runs.
 */
using UnityEngine;

public class laserTag : MonoBehaviour
{
    public Transform origin;
    public Transform[] targets;
    public int targetIndex = 0;
    public Material laserMaterial;


    LineRenderer lineRenderer;
    RaycastHit info;
    Ray ray;

    public IRayAction laserAction;

    public float moveSpeed = 2.0f;

    Vector3 actualTarget;
    Vector3 toBeRendered;

    public bool isChild;
    public bool stopRay = false;

    void Start()
    {
        // Replaces any material set in the inspector with the Resources asset named Red.
        laserMaterial = Resources.Load<Material>("Red");
        lineRenderer = GetComponent<LineRenderer>();
        lineRenderer.material = laserMaterial;
        lineRenderer.SetPosition(0, origin.position);
        // targets[0] is read without a check, so at least one target is required.
        lineRenderer.SetPosition(1, targets[0].position);

        actualTarget = targets[0].position;
    }
    
    void Update()
    {
        if (isChild)
        {
            // With isChild set, the start point is refreshed each frame so the line follows a
            // moving origin.
            lineRenderer.SetPosition(0, origin.position);
        }
        if (!stopRay)
        {
            // The aim point advances moveSpeed units per second toward the current target instead
            // of jumping to it.
            actualTarget = Vector3.MoveTowards(actualTarget, targets[targetIndex].position, moveSpeed * Time.deltaTime);
            toBeRendered = actualTarget;
        }

        // Casts toward the moving aim point, but with a range equal to the full distance to the
        // current target. For example, with the aim 2 units out and the target 5 units out, hits
        // up to 5 units along that direction still count.
        if (Physics.Raycast(origin.position, actualTarget - origin.position, out info, Vector3.Distance(origin.position, targets[targetIndex].position)))
        {
            if(info.transform != null)
            if (info.transform.gameObject.tag == "Player")
            {
                // The response depends on which objects exist: with a RunController the player
                // dies; otherwise, with a GhostRecord, the ghost dies; otherwise, a player whose
                // capsule collisions are active is respawned by the level switcher.
                if (FindObjectOfType<RunController>() != null) //Die
                {
                    Destroy(info.transform.gameObject);
                    FindObjectOfType<PlayerStatus>().Die();
                    // Returning skips the line update and the target advance for this frame.
                    return;
                }
                else if (FindObjectOfType<GhostRecord>() != null)
                {
                    Destroy(info.transform.gameObject);
                    FindObjectOfType<GhostRecord>().Die(true);
                    return;
                }
                else
                {
                    ControlledCapsuleCollider ccc = info.transform.gameObject.GetComponent<ControlledCapsuleCollider>();
                    if (ccc != null && ccc.AreCollisionsActive() && InSceneLevelSwitcher.Get())
                    {
                        InSceneLevelSwitcher.Get().Respawn();
                    }
                }
            }
            else if(info.transform.GetComponent<IRayAction>() != null)
            {
                // laserAction remembers the object currently under the beam, so its action runs
                // once on the first hit.
                if(laserAction == null)
                {
                    laserAction = info.transform.GetComponent<IRayAction>();
                    laserAction.rayActionMethod();
                }
                else
                {
                    // Moving to a different object undoes the old action before running the new
                    // one; hitting the same object again does nothing.
                    if (laserAction != info.transform.GetComponent<IRayAction>())
                    {
                        laserAction.rayActionUndo();
                        laserAction = info.transform.GetComponent<IRayAction>();
                        laserAction.rayActionMethod();
                    }
                }
            }
            else if (info.transform.GetComponent<IRayAction>() == null && laserAction != null)
            {
                
                // The ray now hits something without IRayAction, so the active action is undone.
                laserAction.rayActionUndo();
                laserAction = null;
            }

            // The drawn end snaps to the hit point, so the beam stops at obstacles.
            if (!stopRay)
                toBeRendered = info.point;
        }
        else
        {
            // Nothing was hit within range, so any active action is released.
            if (laserAction != null)
            {
                laserAction.rayActionUndo();
                laserAction = null;
            }
        }

        if(!stopRay)
        lineRenderer.SetPosition(1, toBeRendered);

        // Exact equality holds because MoveTowards returns the target itself once it is within one
        // step.
        if (actualTarget == targets[targetIndex].position)
        {
            // Wraps to the first target after the last; with 3 targets the index runs 0, 1, 2, 0.
            if (targetIndex == targets.Length - 1)
                targetIndex = 0;
            else targetIndex++;
        }
    }
}

/// <summary>
/// Implemented by objects that react to the laser: rayActionMethod runs when the beam lands on
/// them, and rayActionUndo runs when it leaves or switches to another object.
/// </summary>
public interface IRayAction
{
    void rayActionMethod();
    void rayActionUndo();
}
