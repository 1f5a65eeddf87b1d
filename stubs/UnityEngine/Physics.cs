// Stand-in for the Unity engine's physics: box colliders for raycasts and rigidbodies that move
// each fixed step. There is no overlap detection: contacts come by SendMessage.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public class FixedJoint : Component { }

    public class Collision
    {
        public Collision(Collider other) { collider = other; }
        public Collider collider { get; }
        public Transform transform => collider.transform;
    }

    public enum ForceMode { Force, Impulse }

    [Flags]
    public enum RigidbodyConstraints { None = 0, FreezeRotationX = 16, FreezeRotationY = 32 }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;
        public bool useGravity = true;
        public bool isKinematic;
        public RigidbodyConstraints constraints;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
            => velocity += force / mass * (mode == ForceMode.Impulse ? 1 : Time.fixedDeltaTime);

        /// <summary>Pushes away from position, falling off to nothing at radius.</summary>
        public void AddExplosionForce(float force, Vector3 position, float radius)
        {
            Vector3 away = transform.position - position;
            // A radius of 0 gives no push here, while Unity applies the full force at any
            // distance.
            if (away.magnitude <= radius) AddForce(away.normalized * force * (1 - away.magnitude / radius));
        }

        internal void Step()
        {
            if (isKinematic) return;
            if (useGravity) velocity += new Vector3(0, -9.81f, 0) * Time.fixedDeltaTime;
            transform.position += velocity * Time.fixedDeltaTime;
        }
    }

    public struct RaycastHit
    {
        public Transform transform;
        public Vector3 point;
        public float distance;
    }

    public struct Ray { }

    public static class Physics
    {
        /// <summary>Nearest enabled box collider (position + center, size × localScale) along the ray.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            Vector3 d = direction.normalized;
            if (d == Vector3.zero) return false;
            bool found = false;
            // Unlike Unity, layers are not checked, so boxes on the Ignore Raycast layer are still
            // hit, and box rotation is ignored.
            foreach (BoxCollider box in Engine.Live().SelectMany(g => g.GetComponents<BoxCollider>()).Where(b => b.enabled))
            {
                Transform t = box.transform;
                Vector3 c = t.position + box.center;
                float[] o = { origin.x, origin.y, origin.z }, dir = { d.x, d.y, d.z }, mid = { c.x, c.y, c.z };
                float[] half = { Math.Abs(box.size.x * t.localScale.x) / 2, Math.Abs(box.size.y * t.localScale.y) / 2, Math.Abs(box.size.z * t.localScale.z) / 2 };
                // A ray starting inside a box hits it at distance 0 here; Unity does not report
                // colliders that contain the origin.
                float near = 0, far = maxDistance;
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    float lo = mid[i] - half[i] - o[i], hi = mid[i] + half[i] - o[i];
                    if (dir[i] == 0)
                    {
                        if (lo > 0 || hi < 0) near = float.MaxValue;
                        continue;
                    }
                    float a = lo / dir[i], b = hi / dir[i];
                    near = Math.Max(near, Math.Min(a, b));
                    far = Math.Min(far, Math.Max(a, b));
                }
                if (near > far || (found && near >= hitInfo.distance)) continue;
                found = true;
                hitInfo = new RaycastHit { transform = t, point = origin + d * near, distance = near };
            }
            return found;
        }
    }
}
