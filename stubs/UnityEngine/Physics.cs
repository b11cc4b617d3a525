// Stand-in for UnityEngine physics: Rigidbody, Collider, BoxCollider, Collision, ForceMode and the plain
// fixed-step simulation (gravity, velocity, axis-aligned boxes, trigger and collision enter, push-out).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode
    {
        Force,
        Acceleration,
        Impulse,
        VelocityChange
    }

    public class Rigidbody : Component
    {
        internal Vector3? _movePosition;

        public bool useGravity { get; set; } = true;

        public bool isKinematic { get; set; }

        public Vector3 velocity { get; set; }

        public Vector3 angularVelocity { get; set; }

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            velocity += Change(force, mode);
        }

        public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force)
        {
            AddForce(new Vector3(x, y, z), mode);
        }

        public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            AddForce(transform.rotation * force, mode);
        }

        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
        {
            angularVelocity += Change(torque, mode);
        }

        public void AddRelativeTorque(Vector3 torque, ForceMode mode = ForceMode.Force)
        {
            AddTorque(transform.rotation * torque, mode);
        }

        public void MovePosition(Vector3 position)
        {
            _movePosition = position;
        }

        private Vector3 Change(Vector3 amount, ForceMode mode)
        {
            switch (mode)
            {
                case ForceMode.Force:
                    return amount * Time.fixedDeltaTime;
                case ForceMode.Acceleration:
                    return amount * Time.fixedDeltaTime;
                case ForceMode.Impulse:
                    return amount;
                default:
                    return amount;
            }
        }
    }

    public class Collider : Component
    {
        public bool isTrigger { get; set; }

        internal Rigidbody attachedRigidbody => gameObject.GetComponentInParent<Rigidbody>();

        internal virtual (Vector3 Min, Vector3 Max) Bounds => (transform.position, transform.position);
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }

        public Vector3 size { get; set; } = Vector3.one;

        internal override (Vector3 Min, Vector3 Max) Bounds
        {
            get
            {
                Vector3 scale = transform.lossyScale;
                Vector3 mid = transform.position + Vector3.Scale(scale, center);
                Vector3 half = Vector3.Scale(new Vector3(Math.Abs(scale.x), Math.Abs(scale.y), Math.Abs(scale.z)), size) / 2f;
                return (mid - half, mid + half);
            }
        }
    }

    public class Collision
    {
        public Collider collider { get; internal set; }

        public Rigidbody rigidbody { get; internal set; }

        public GameObject gameObject => rigidbody != null ? rigidbody.gameObject : collider.gameObject;

        public Transform transform => gameObject.transform;
    }

    public static class Physics
    {
        private const float Touch = 1e-4f;
        private static HashSet<(Collider, Collider)> _touching = new HashSet<(Collider, Collider)>();

        private static readonly Vector3 Gravity = new Vector3(0f, -9.81f, 0f);

        internal static void Step(float dt)
        {
            List<Component> components = EngineHost.AllObjects.Where(go => go.activeInHierarchy).SelectMany(go => go._components).ToList();
            foreach (Rigidbody body in components.OfType<Rigidbody>())
            {
                if (body._movePosition.HasValue)
                {
                    body.transform.position = body._movePosition.Value;
                    body._movePosition = null;
                }
                if (!body.isKinematic)
                {
                    if (body.useGravity)
                    {
                        body.velocity += Gravity * dt;
                    }
                    body.transform.position += body.velocity * dt;
                }
            }
            List<Collider> colliders = components.OfType<Collider>().ToList();
            HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
            List<Action> messages = new List<Action>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i];
                    Collider b = colliders[j];
                    Rigidbody bodyA = a.attachedRigidbody;
                    Rigidbody bodyB = b.attachedRigidbody;
                    if ((bodyA == null && bodyB == null) || bodyA == bodyB || !Overlap(a, b))
                    {
                        continue;
                    }
                    bool trigger = a.isTrigger || b.isTrigger;
                    if (!trigger)
                    {
                        PushOut(a, bodyA, b, bodyB);
                        PushOut(b, bodyB, a, bodyA);
                    }
                    touching.Add((a, b));
                    if (!_touching.Contains((a, b)))
                    {
                        messages.Add(trigger ? () => SendTrigger(a, b) : () => SendCollision(a, bodyA, b, bodyB));
                    }
                }
            }
            _touching = touching;
            messages.ForEach(send => send());
        }

        private static bool Overlap(Collider a, Collider b)
        {
            var (minA, maxA) = a.Bounds;
            var (minB, maxB) = b.Bounds;
            return minA.x <= maxB.x + Touch && minB.x <= maxA.x + Touch
                && minA.y <= maxB.y + Touch && minB.y <= maxA.y + Touch
                && minA.z <= maxB.z + Touch && minB.z <= maxA.z + Touch;
        }

        // Moves a falling/moving body out of a solid collider that has no Rigidbody, along the shallowest axis.
        private static void PushOut(Collider moving, Rigidbody body, Collider solid, Rigidbody solidBody)
        {
            if (body == null || body.isKinematic || solidBody != null)
            {
                return;
            }
            var (minA, maxA) = moving.Bounds;
            var (minB, maxB) = solid.Bounds;
            float[] depth = { Math.Min(maxA.x - minB.x, maxB.x - minA.x), Math.Min(maxA.y - minB.y, maxB.y - minA.y), Math.Min(maxA.z - minB.z, maxB.z - minA.z) };
            float[] centerA = { minA.x + maxA.x, minA.y + maxA.y, minA.z + maxA.z };
            float[] centerB = { minB.x + maxB.x, minB.y + maxB.y, minB.z + maxB.z };
            int axis = depth[0] <= depth[1] && depth[0] <= depth[2] ? 0 : depth[1] <= depth[2] ? 1 : 2;
            if (depth[axis] <= 0f)
            {
                return;
            }
            float push = centerA[axis] >= centerB[axis] ? depth[axis] : -depth[axis];
            Vector3 offset = new Vector3(axis == 0 ? push : 0f, axis == 1 ? push : 0f, axis == 2 ? push : 0f);
            body.transform.position += offset;
            Vector3 v = body.velocity;
            body.velocity = new Vector3(axis == 0 ? 0f : v.x, axis == 1 ? 0f : v.y, axis == 2 ? 0f : v.z);
            if (axis == 1 && push > 0f)
            {
                // A body resting on top slows by the default friction (0.6) until it stops.
                Vector3 slide = new Vector3(v.x, 0f, v.z);
                float speed = slide.magnitude;
                float slow = 0.6f * 9.81f * Time.fixedDeltaTime;
                body.velocity = speed <= slow ? Vector3.zero : slide * ((speed - slow) / speed);
            }
        }

        private static void SendTrigger(Collider a, Collider b)
        {
            EngineHost.SendToObject(a.gameObject, "OnTriggerEnter", b);
            EngineHost.SendToObject(b.gameObject, "OnTriggerEnter", a);
        }

        private static void SendCollision(Collider a, Rigidbody bodyA, Collider b, Rigidbody bodyB)
        {
            SendCollisionTo(a, bodyA, new Collision { collider = b, rigidbody = bodyB });
            SendCollisionTo(b, bodyB, new Collision { collider = a, rigidbody = bodyA });
        }

        private static void SendCollisionTo(Collider own, Rigidbody ownBody, Collision collision)
        {
            EngineHost.SendToObject(own.gameObject, "OnCollisionEnter", collision);
            if (ownBody != null && ownBody.gameObject != own.gameObject)
            {
                EngineHost.SendToObject(ownBody.gameObject, "OnCollisionEnter", collision);
            }
        }
    }
}
