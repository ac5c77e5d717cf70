// Stand-in for the Unity engine's physics, plain: colliders are spheres around their transform,
// a rigidbody only moves by its velocity, wheels only hold their values. No collision response.
using System;
using System.Linq;

namespace UnityEngine {
    public class Collider : Behaviour {
        public float radius = 0.5f;
        public bool isTrigger;
    }

    public class WheelCollider : Collider {
        public float motorTorque, brakeTorque, steerAngle;
        public void GetWorldPose(out Vector3 pos, out Quaternion quat) {
            pos = transform.position;
            quat = transform.rotation * Quaternion.Euler(0, steerAngle, 0);
        }
    }

    public class Rigidbody : Component {
        // A non-kinematic body moves by its velocity each fixed step.
        public Vector3 velocity;
        public Vector3 centerOfMass;
        public bool isKinematic;
        public Vector3 position { get => transform.position; set => transform.position = value; }
        public void MovePosition(Vector3 position) => this.position = position;
    }

    public struct Ray {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit {
        public float distance;
        public Collider collider;
    }

    public static class Physics {
        public static Collider[] OverlapSphere(Vector3 position, float radius) =>
            EngineHost.Live<Collider>().Where(c => (c.transform.position - position).magnitude <= radius + c.radius).ToArray();

        // The nearest collider ahead; colliders that the cast starts inside are skipped.
        public static bool SphereCast(Ray ray, float radius, out RaycastHit hitInfo) {
            hitInfo = default;
            foreach (Collider c in EngineHost.Live<Collider>()) {
                Vector3 to = c.transform.position - ray.origin;
                float reach = radius + c.radius, along = Vector3.Dot(to, ray.direction), aside = to.sqrMagnitude - along * along;
                if (to.sqrMagnitude <= reach * reach || along < 0 || aside > reach * reach) continue;
                float distance = along - (float)Math.Sqrt(reach * reach - aside);
                if (hitInfo.collider == null || distance < hitInfo.distance) hitInfo = new RaycastHit { distance = distance, collider = c };
            }
            return hitInfo.collider != null;
        }
    }
}
