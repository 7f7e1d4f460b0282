// Stand-in for Unity's physics (Rigidbody, colliders, wheels, Raycast, NavMeshAgent), renderers,
// particles and audio. Unity itself cannot be had here. The physics is a plain model, stepped once a
// frame: a body with wheels drives by its wheels' torques; triggers fire on newly overlapping bounds.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// This stub applies no gravity to a body and has no collisions between bodies, unlike Unity's
    /// Rigidbody, which falls under gravity by default.
    /// </summary>
    public class Rigidbody : Component
    {
        public float mass = 1;
        public float drag;
        public Vector3 velocity, angularVelocity, centerOfMass;
    }

    public abstract class Collider : Component
    {
        public bool isTrigger;
        public abstract Bounds bounds { get; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center, size = new Vector3(1, 1, 1);

        // The world-axis box around the turned box.
        public override Bounds bounds
        {
            get
            {
                Quaternion r = transform.rotation;
                Vector3 e = size * 0.5f, c = transform.position + r * center, half = Vector3.zero;
                foreach (Vector3 axis in new[] { Vector3.right * e.x, Vector3.up * e.y, Vector3.forward * e.z })
                {
                    Vector3 a = r * axis;
                    half += new Vector3(Math.Abs(a.x), Math.Abs(a.y), Math.Abs(a.z));
                }
                return new Bounds(c, half * 2);
            }
        }
    }

    public struct WheelFrictionCurve
    {
        public float stiffness;
    }

    public struct WheelHit
    {
        public float sidewaysSlip;
    }

    public class WheelCollider : Collider
    {
        public float motorTorque, brakeTorque, steerAngle;
        public float mass = 1, radius = 0.5f;
        public WheelFrictionCurve sidewaysFriction = new WheelFrictionCurve { stiffness = 1 };
        public float rpm { get; internal set; }

        public override Bounds bounds => new Bounds(transform.position, new Vector3(2, 2, 2) * radius);

        // The plain model does not slip.
        public bool GetGroundHit(out WheelHit hit)
        {
            // Ground contact is always reported, even with nothing under the wheel, whereas Unity
            // returns false when the wheel is not touching anything.
            hit = new WheelHit();
            return true;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
    }

    public class NavMeshAgent : Behaviour
    {
        public Vector3 destination;
        public float speed = 3.5f;
    }

    public static class Physics
    {
        static HashSet<(Collider, Collider)> overlapping = new HashSet<(Collider, Collider)>();

        // The first collider whose bounds the ray meets within range; one the ray starts in is passed over,
        // and so are triggers, as if on Unity's Ignore Raycast layer.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            Vector3 d = direction.normalized;
            float best = float.MaxValue;
            foreach (Collider c in Colliders().Where(c => !c.isTrigger))
            {
                // A turned box is tested by its world-axis bounds, so a ray can hit the empty
                // corners around it, unlike Unity, which tests the box's real turned shape.
                Bounds b = c.bounds;
                if (b.Contains(origin)) continue;
                float near = 0, far = maxDistance;
                bool miss = false;
                for (int i = 0; i < 3 && !miss; i++)
                {
                    if (Math.Abs(d[i]) < 1e-6f) { miss = origin[i] < b.min[i] || origin[i] > b.max[i]; continue; }
                    float t1 = (b.min[i] - origin[i]) / d[i], t2 = (b.max[i] - origin[i]) / d[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                    miss = near > far;
                }
                if (miss || near >= best) continue;
                best = near;
                hitInfo = new RaycastHit { collider = c, distance = near, point = origin + d * near };
            }
            return hitInfo.collider != null;
        }

        static List<Collider> Colliders() =>
            Host.components.OfType<Collider>().Where(c => !(c is WheelCollider) && !c.destroyed && c.gameObject.activeInHierarchy).ToList();

        internal static void Step(float dt)
        {
            foreach (Rigidbody body in Host.components.OfType<Rigidbody>().Where(b => !b.destroyed && b.gameObject.activeInHierarchy).ToList())
            {
                WheelCollider[] wheels = body.gameObject.GetComponentsInChildren<WheelCollider>().Where(w => w.gameObject.activeInHierarchy).ToArray();
                // Without wheels a body only moves by its velocity; drag is applied only in Drive.
                if (wheels.Length > 0) Drive(body, wheels, dt);
                else body.transform.position += body.velocity * dt;
            }
            // Agents glide in a straight line to the destination, ignoring any navigation mesh,
            // obstacles and acceleration, unlike Unity's agents, which follow a computed path.
            foreach (NavMeshAgent agent in Host.components.OfType<NavMeshAgent>().Where(a => !a.destroyed && a.enabled && a.gameObject.activeInHierarchy).ToList())
            {
                Vector3 to = agent.destination - agent.transform.position;
                float step = agent.speed * dt;
                agent.transform.position = to.magnitude <= step ? agent.destination : agent.transform.position + to.normalized * step;
            }
            Triggers();
        }

        // v += (sum of motorTorque - sign(v) * sum of brakeTorque) / (radius * mass) * dt, brakes stopping at 0;
        // v *= 1 - drag * dt; the body turns by v * tan(front steerAngle) / wheelBase (positive turns right).
        static void Drive(Rigidbody body, WheelCollider[] wheels, float dt)
        {
            Transform t = body.transform;
            float radius = wheels[0].radius, mass = Math.Max(body.mass, 1e-3f);
            float v = Vector3.Dot(body.velocity, t.forward);
            v += wheels.Sum(w => w.motorTorque) / (radius * mass) * dt;
            float brake = wheels.Sum(w => w.brakeTorque) / (radius * mass) * dt;
            v = v > 0 ? Math.Max(0, v - brake) : Math.Min(0, v + brake);
            v *= Math.Max(0, 1 - body.drag * dt);

            var along = wheels.Select(w => (wheel: w, z: Vector3.Dot(w.transform.position - t.position, t.forward))).ToList();
            float middle = along.Average(a => a.z);
            var front = along.Where(a => a.z > middle).ToList();
            var rear = along.Where(a => a.z <= middle).ToList();
            if (front.Count > 0 && rear.Count > 0)
            {
                float wheelBase = front.Average(a => a.z) - rear.Average(a => a.z);
                float steer = front.Average(a => a.wheel.steerAngle) * Mathf.Deg2Rad;
                float turn = v * (float)Math.Tan(steer) / wheelBase * dt * Mathf.Rad2Deg;
                t.rotation = Quaternion.AngleAxis(turn, t.up) * t.rotation;
            }
            body.velocity = t.forward * v;
            t.position += body.velocity * dt;
            foreach (WheelCollider w in wheels) w.rpm = v / (2 * Mathf.PI * w.radius) * 60;
        }

        static bool Moves(Collider c)
        {
            for (Transform t = c.transform; t != null; t = t.parent)
                if (t.GetComponent<Rigidbody>() != null || t.GetComponent<NavMeshAgent>() != null) return true;
            return false;
        }

        static Transform Root(Collider c)
        {
            Transform t = c.transform;
            while (t.parent != null) t = t.parent;
            return t;
        }

        // OnTriggerEnter(other) goes to both objects when a moving collider newly overlaps a trigger.
        static void Triggers()
        {
            List<Collider> all = Colliders();
            var bounds = all.ToDictionary(c => c, c => c.bounds);
            var roots = all.ToDictionary(c => c, Root);
            var order = all.Select((c, i) => (c, i)).ToDictionary(x => x.c, x => x.i);
            var now = new HashSet<(Collider, Collider)>();
            var entered = new List<(Collider, Collider)>();
            foreach (Collider a in all.Where(Moves))
                foreach (Collider b in all)
                {
                    if (a == b || !(a.isTrigger || b.isTrigger) || roots[a] == roots[b]) continue;
                    var pair = order[a] < order[b] ? (a, b) : (b, a);
                    if (!bounds[a].Intersects(bounds[b]) || !now.Add(pair)) continue;
                    if (!overlapping.Contains(pair)) entered.Add(pair);
                }
            overlapping = now;
            foreach (var (a, b) in entered)
            {
                foreach (Component c in a.gameObject.components.ToList()) if (!a.destroyed && !b.destroyed) Host.Send(c, "OnTriggerEnter", b);
                foreach (Component c in b.gameObject.components.ToList()) if (!a.destroyed && !b.destroyed) Host.Send(c, "OnTriggerEnter", a);
            }
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public Material(string name) { this.name = name; }

        public void SetColor(string propertyName, Color color) => colors[propertyName] = color;
        public Color GetColor(string propertyName) => colors.TryGetValue(propertyName, out Color c) ? c : new Color(1, 1, 1);
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material[] sharedMaterials = new Material[0];
        /// <summary>
        /// The copies made into this field take only the names of the shared materials and start
        /// with no colors set, whereas Unity's instances copy every property of the shared
        /// material.
        /// </summary>
        Material[] instances;

        // As in Unity, the first use makes the renderer its own copies, named "... (Instance)".
        public Material[] materials => instances ??= sharedMaterials.Select(m => new Material(m.name + " (Instance)")).ToArray();
    }

    public class ParticleEmitter : Component
    {
        public bool emit;
        public float minEmission, maxEmission;
        public Vector3 localVelocity;
    }

    // No sound is made; the state is kept.
    public class AudioSource : Behaviour
    {
        public float volume = 1, pitch = 1;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;
        public void Stop() => isPlaying = false;
    }

    public static class AudioListener
    {
        public static bool pause { get; set; }
    }
}
