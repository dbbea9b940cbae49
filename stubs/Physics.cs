// Stand-in for the engine: a plain 2D physics step (gravity, forces, velocity, frozen axes) and overlap messages.
// No contact solving: bodies pass through each other.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints2D
    {
        None = 0,
        FreezePositionX = 1,
        FreezePositionY = 2
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
        public bool isKinematic;
        public RigidbodyConstraints2D constraints;
        Vector2 force;

        public Vector2 position => transform.position;

        /// <summary>Degrees about z.</summary>
        public float rotation
        {
            get => transform.rotation.eulerAngles.z;
            set => transform.rotation = Quaternion.Euler(0, 0, value);
        }

        /// <summary>Mass is 1, so a force is an acceleration for the next step.</summary>
        public void AddForce(Vector2 f) => force += f;

        internal void Step(float dt)
        {
            if (!isKinematic)
            {
                velocity += (new Vector2(0, -9.81f * gravityScale) + force) * dt;
            }
            force = new Vector2();
            if ((constraints & RigidbodyConstraints2D.FreezePositionX) != 0)
            {
                velocity.x = 0;
            }
            if ((constraints & RigidbodyConstraints2D.FreezePositionY) != 0)
            {
                velocity.y = 0;
            }
            // A kinematic body never moves here, whereas Unity still moves a kinematic Rigidbody2D
            // by its velocity and only leaves it out of gravity and forces.
            if (!isKinematic)
            {
                transform.position += (Vector3)(velocity * dt);
            }
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;

        /// <summary>
        /// The transform's rotation and scale are ignored for the offset and for every size and
        /// radius, whereas Unity applies both.
        /// </summary>
        internal Vector2 center => (Vector2)transform.position + offset;

        /// <summary>How far the shape reaches from its centre when a polygon's edge is near.</summary>
        internal virtual float reach => 0;

        internal Rigidbody2D attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    if (t.GetComponent<Rigidbody2D>() is Rigidbody2D rb)
                    {
                        return rb;
                    }
                }
                return null;
            }
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override float reach => Math.Min(size.x, size.y) / 2;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override float reach => radius;
    }

    public class PolygonCollider2D : Collider2D
    {
        Vector2[] points = new Vector2[0];

        /// <summary>Points in the object's local space; only path 0 is kept.</summary>
        public void SetPath(int index, Vector2[] path) => points = (Vector2[])path.Clone();
        public Vector2[] GetPath(int index) => (Vector2[])points.Clone();

        /// <summary>The other's centre lies inside the outline, or within its reach of an edge.</summary>
        internal bool Touches(Collider2D other)
        {
            Vector2 p = other.center - (Vector2)transform.position;
            bool inside = false;
            for (int i = 0, j = points.Length - 1; i < points.Length; j = i++)
            {
                Vector2 a = points[i], b = points[j];
                if ((a.y > p.y) != (b.y > p.y) && p.x < (b.x - a.x) * (p.y - a.y) / (b.y - a.y) + a.x)
                {
                    inside = !inside;
                }
                Vector2 ab = b - a, ap = p - a;
                float len = ab.x * ab.x + ab.y * ab.y;
                float t = len == 0 ? 0 : Math.Clamp((ap.x * ab.x + ap.y * ab.y) / len, 0, 1);
                Vector2 d = ap - ab * t;
                if (d.x * d.x + d.y * d.y < other.reach * other.reach)
                {
                    return true;
                }
            }
            return inside;
        }
    }

    public class Collision2D
    {
        public Collider2D collider;
        public GameObject gameObject => collider.gameObject;
    }

    internal static class Physics2D
    {
        internal static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        internal static void Step()
        {
            List<Collider2D> colliders = new List<Collider2D>();
            List<Rigidbody2D> bodies = new List<Rigidbody2D>();
            foreach (GameObject go in Engine.objects)
            {
                if (go.activeInHierarchy)
                {
                    go.GetComponent<Rigidbody2D>()?.Step(Time.fixedDeltaTime);
                    colliders.AddRange(go.GetComponents<Collider2D>().FindAll(c => c.enabled));
                }
            }
            colliders.ForEach(c => bodies.Add(c.attachedRigidbody));
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    Rigidbody2D ra = bodies[i], rb = bodies[j];
                    if ((ra != null || rb != null) && !ReferenceEquals(ra, rb) && Overlap(a, b))
                    {
                        now.Add((a, b));
                    }
                }
            }
            foreach ((Collider2D a, Collider2D b) in now)
            {
                if (a.isTrigger || b.isTrigger)
                {
                    if (!touching.Contains((a, b)))
                    {
                        Send(a, b, "OnTriggerEnter2D");
                    }
                    Send(a, b, "OnTriggerStay2D");
                }
                else
                {
                    // Solid pairs get only OnCollisionStay2D each step, whereas Unity also sends
                    // OnCollisionEnter2D and OnCollisionExit2D.
                    Engine.SendMessage(a.gameObject, "OnCollisionStay2D", new Collision2D { collider = b });
                    Engine.SendMessage(b.gameObject, "OnCollisionStay2D", new Collision2D { collider = a });
                }
            }
            foreach ((Collider2D a, Collider2D b) in touching)
            {
                if (!now.Contains((a, b)) && (a.isTrigger || b.isTrigger))
                {
                    Send(a, b, "OnTriggerExit2D");
                }
            }
            touching = now;
        }

        static void Send(Collider2D a, Collider2D b, string message)
        {
            Engine.SendMessage(a.gameObject, message, b);
            Engine.SendMessage(b.gameObject, message, a);
        }

        static bool Overlap(Collider2D a, Collider2D b)
        {
            // A polygon is tested only against the other shape's centre and reach, so a box counts
            // as a circle of half its shorter side. Two polygons meet only when the first one's
            // outline contains the second one's centre. Unity tests the exact shapes.
            if (a is PolygonCollider2D pa)
            {
                return pa.Touches(b);
            }
            if (b is PolygonCollider2D pb)
            {
                return pb.Touches(a);
            }
            Vector2 d = a.center - b.center;
            if (a is BoxCollider2D ba && b is BoxCollider2D bb)
            {
                return Math.Abs(d.x) < (ba.size.x + bb.size.x) / 2 && Math.Abs(d.y) < (ba.size.y + bb.size.y) / 2;
            }
            if (a is CircleCollider2D ca && b is CircleCollider2D cb)
            {
                return d.x * d.x + d.y * d.y < (ca.radius + cb.radius) * (ca.radius + cb.radius);
            }
            BoxCollider2D box = a as BoxCollider2D ?? (BoxCollider2D)b;
            CircleCollider2D circle = a as CircleCollider2D ?? (CircleCollider2D)b;
            Vector2 p = circle.center - box.center;
            float x = p.x - Math.Clamp(p.x, -box.size.x / 2, box.size.x / 2);
            float y = p.y - Math.Clamp(p.y, -box.size.y / 2, box.size.y / 2);
            return x * x + y * y < circle.radius * circle.radius;
        }
    }
}
