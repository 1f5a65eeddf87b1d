/*
 * Collectible star that pulses its uniform scale between minScale and maxScale at speed units per
 * second. On any trigger entry it adds one to the profile's current-level star count and destroys
 * itself.
 */
using UnityEngine;

public class ZoomPulseStar : MonoBehaviour {

    public float minScale;
    public float maxScale;
    public float speed;

    Vector3 targetScale;

    void Start()
    {
        targetScale = minScale * Vector3.one;
    }

    void Update()
    {
        transform.localScale = Vector3.MoveTowards(transform.localScale, targetScale, speed*Time.deltaTime);

        // MoveTowards lands exactly on the target, so the exact comparison reliably flips the
        // direction.
        if(transform.localScale == targetScale)
        {
            targetScale = transform.localScale.x == minScale ? setVector(maxScale) : setVector(minScale);
        }
    }

    Vector3 setVector(float f)
    {
        return Vector3.one * f;
    }

    void OnTriggerEnter(Collider coll)
    {
        ProfileStatus.instance.StarsCurrentLevel++;
        Destroy(gameObject);
    }
}
