// Replacement for the parts of the 2D character package that src/ uses: ControlledCapsuleCollider,
// InSceneLevelSwitcher, BasicCameraTracker and Rotator.
using UnityEngine;

public class ControlledCapsuleCollider : MonoBehaviour
{
    public bool AreCollisionsActive() => enabled;
}

/// <summary>Respawn puts the player back where it stood when the level started.</summary>
public class InSceneLevelSwitcher : MonoBehaviour
{
    GameObject player;
    Vector3 start;

    public static InSceneLevelSwitcher Get() => FindObjectOfType<InSceneLevelSwitcher>();

    void Start()
    {
        player = GameObject.FindWithTag("Player");
        start = player.transform.position;
    }

    public void Respawn() => player.transform.position = start;
}

/// <summary>Keeps the camera over its target.</summary>
public class BasicCameraTracker : MonoBehaviour
{
    public GameObject m_Target;

    public void setPlayer(GameObject player) => m_Target = player;

    void LateUpdate()
    {
        if (m_Target != null)
            transform.position = new Vector3(m_Target.transform.position.x, m_Target.transform.position.y, transform.position.z);
    }
}

/// <summary>Turns its object about z, m_DegreesPerSecond, while enabled.</summary>
public class Rotator : MonoBehaviour
{
    public float m_DegreesPerSecond = 90f;

    void Update() => transform.Rotate(0, 0, m_DegreesPerSecond * Time.deltaTime);
}
