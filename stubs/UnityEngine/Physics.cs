// Stand-in for the Unity engine: colliders, rigid bodies, the navigation agent and the terrain. Nothing is simulated
// but what the scripts need to run: a collider has axis-aligned bounds that Physics.Raycast tests, Rigidbody velocity
// moves its transform, NavMeshAgent walks straight to its destination. Trigger and collision messages come from the host.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 center;
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
        internal virtual Vector3 Extents => new Vector3(0.5f, 0.5f, 0.5f);
        internal virtual Vector3 Center => center;
        // World bounds: the centre moved with the transform, the extents scaled (rotation ignored). As in Unity, a ray
        // that starts inside the collider does not hit it.
        internal bool Hit(Vector3 origin, Vector3 dir, float max, out float distance)
        {
            Vector3 c = transform.TransformPoint(Center), e = Vector3.Scale(Extents, transform.lossyScale);
            float tmin = 0, tmax = max;
            bool inside = true;
            distance = 0;
            for (int i = 0; i < 3; i++)
            {
                float lo = c[i] - Math.Abs(e[i]), hi = c[i] + Math.Abs(e[i]);
                inside &= origin[i] > lo && origin[i] < hi;
                if (Math.Abs(dir[i]) < 1e-8f) { if (origin[i] < lo || origin[i] > hi) return false; continue; }
                float t1 = (lo - origin[i]) / dir[i], t2 = (hi - origin[i]) / dir[i];
                tmin = Math.Max(tmin, Math.Min(t1, t2)); tmax = Math.Min(tmax, Math.Max(t1, t2));
                if (tmin > tmax) return false;
            }
            distance = tmin;
            return !inside;
        }
    }
    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        internal override Vector3 Extents => size / 2;
    }
    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        /// <summary>
        /// Every collider is tested as an axis-aligned box, so a sphere becomes its enclosing cube.
        /// A ray through a corner of that cube hits here, though in Unity it would miss the sphere.
        /// </summary>
        internal override Vector3 Extents => Vector3.one * radius;
    }
    public class CapsuleCollider : Collider
    {
        public float radius = 0.5f, height = 2;
        /// <summary>
        /// Likewise a box of radius × half height × radius, without the capsule's rounded ends.
        /// </summary>
        internal override Vector3 Extents => new Vector3(radius, height / 2, radius);
    }
    // The terrain's ground: flat at the terrain's height, from its corner across its size.
    public class TerrainCollider : Collider
    {
        Vector3 Size => GetComponent<Terrain>()?.terrainData.size ?? Vector3.zero;
        internal override Vector3 Extents => new Vector3(Size.x / 2, 0, Size.z / 2);
        internal override Vector3 Center => Extents;
    }
    public class WheelCollider : Collider
    {
        public float motorTorque, brakeTorque, steerAngle, rpm, radius = 0.5f;
    }
    public class CharacterController : Collider
    {
        /// <summary>
        /// Stays whatever it was set to, whatever Move does; Unity derives isGrounded from the last
        /// Move.
        /// </summary>
        public bool isGrounded = true;
        public Vector3 velocity { get; private set; }
        /// <summary>
        /// Moves by the full motion without stopping at colliders and returns nothing; Unity's Move
        /// stops at colliders and returns CollisionFlags.
        /// </summary>
        public void Move(Vector3 motion) { transform.position += motion; velocity = Time.deltaTime > 0 ? motion / Time.deltaTime : Vector3.zero; }
    }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32,
        FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
    }
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity, centerOfMass, inertiaTensor = Vector3.one;
        public bool useGravity = true, isKinematic;
        public float mass = 1, drag;
        public RigidbodyConstraints constraints;
        public void AddForce(Vector3 force) => AddForce(force, ForceMode.Force);
        public void AddForce(Vector3 force, ForceMode mode) =>
            velocity += mode == ForceMode.VelocityChange || mode == ForceMode.Impulse ? force / (mode == ForceMode.Impulse ? mass : 1) : force * Time.deltaTime / mass;
        public void AddRelativeForce(Vector3 force) => AddForce(transform.TransformDirection(force));
        internal override void EngineUpdate(float deltaTime)
        {
            // Only velocity moves the body: gravity, drag, constraints and angularVelocity are not
            // applied, whereas Unity applies gravity when useGravity is set.
            if (!isKinematic) transform.position += velocity * deltaTime;
        }
    }
    public class ConstantForce : Behaviour
    {
        public Vector3 force, relativeForce;
        internal override void EngineUpdate(float deltaTime)
        {
            Rigidbody body = GetComponent<Rigidbody>();
            if (body != null) { body.AddForce(force); body.AddRelativeForce(relativeForce); }
        }
    }
    public class HingeJoint : Component { }

    public struct ContactPoint
    {
        public Vector3 point, normal;
    }
    public class Collision
    {
        public Collider collider;
        public ContactPoint[] contacts = new ContactPoint[0];
        public GameObject gameObject => collider?.gameObject;
        public Transform transform => collider?.transform;
    }
    public class ControllerColliderHit
    {
        public Collider collider;
        public Vector3 moveDirection, point;
        public GameObject gameObject => collider?.gameObject;
        public Transform transform => collider?.transform;
    }
    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point, normal;
        public float distance;
        public Transform transform => collider?.transform;
        public GameObject gameObject => collider?.gameObject;
    }

    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity) => Raycast(origin, direction, out _, maxDistance);
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance = float.PositiveInfinity)
        {
            hit = default;
            Vector3 dir = direction.normalized;
            float best = float.PositiveInfinity;
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
                if (c.enabled && !c.isTrigger && c.Hit(origin, dir, maxDistance, out float d) && d < best)
                {
                    best = d;
                    // The normal points back along the ray instead of being the surface normal
                    // Unity reports.
                    hit = new RaycastHit { collider = c, distance = d, point = origin + dir * d, normal = -dir };
                }
            return hit.collider != null;
        }
    }

    public class NavMeshPath
    {
        public Vector3[] corners = new Vector3[0];
    }

    /// <summary>Walks its transform straight toward the destination at its speed.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f, acceleration = 8, stoppingDistance, baseOffset, angularSpeed = 120;
        public bool updateRotation = true, isStopped;
        Vector3 target;
        public Vector3 velocity { get; set; }
        public Vector3 desiredVelocity => hasPath && !isStopped ? (target - transform.position).normalized * speed : Vector3.zero;
        public Vector3 destination { get => hasPath ? target : transform.position; set => SetDestination(value); }
        public float remainingDistance => hasPath ? Vector3.Distance(transform.position, target) : 0;
        public bool hasPath { get; private set; }
        public bool pathPending => false;                        // a path is found at once
        public bool SetDestination(Vector3 d) { target = d; hasPath = true; return true; }
        public bool CalculatePath(Vector3 to, NavMeshPath path) { path.corners = new[] { transform.position, to }; return true; }
        internal override void EngineUpdate(float deltaTime)
        {
            velocity = Vector3.zero;
            if (!hasPath || isStopped) return;
            Vector3 to = target - transform.position;
            if (to.magnitude <= stoppingDistance) return;
            Vector3 step = Vector3.MoveTowards(transform.position, target, speed * deltaTime) - transform.position;
            velocity = step / deltaTime;
            // Turns at once to face the target, where Unity turns at angularSpeed. Acceleration is
            // ignored too: the agent moves at full speed from the first frame.
            if (updateRotation && new Vector3(to.x, 0, to.z).sqrMagnitude > 1e-6f) transform.rotation = Quaternion.LookRotation(new Vector3(to.x, 0, to.z));
            transform.position += step;
        }
    }

    public class SplatPrototype { public Texture texture; }
    public class TerrainData : Object
    {
        public Vector3 size = new Vector3(100, 10, 100);
        public int alphamapWidth = 1, alphamapHeight = 1;
        public SplatPrototype[] splatPrototypes = { new SplatPrototype { texture = new Texture { name = "ground" } } };
        float[,,] alphamaps;
        // The mix of textures at each cell ([z, x, texture]); until one is set, the first texture covers the terrain.
        public float[,,] GetAlphamaps(int x, int y, int width, int height)
        {
            var map = new float[height, width, splatPrototypes.Length];
            for (int i = 0; i < height; i++) for (int j = 0; j < width; j++) for (int k = 0; k < map.GetLength(2); k++)
                map[i, j, k] = alphamaps != null ? alphamaps[y + i, x + j, k] : k == 0 ? 1 : 0;
            return map;
        }
        public void SetAlphamaps(int x, int y, float[,,] map)
        {
            alphamaps = alphamaps ?? GetAlphamaps(0, 0, alphamapWidth, alphamapHeight);
            for (int i = 0; i < map.GetLength(0); i++) for (int j = 0; j < map.GetLength(1); j++) for (int k = 0; k < map.GetLength(2); k++)
                alphamaps[y + i, x + j, k] = map[i, j, k];
        }
    }
    public class Terrain : Behaviour
    {
        public TerrainData terrainData = new TerrainData();
    }
}
