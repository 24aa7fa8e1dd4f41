// Stand-in for UnityEngine.Collider, BoxCollider and SphereCollider (Unity 4 API): shapes that raycasts hit; triggers that rigidbodies touch.
using System;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        public virtual Bounds bounds
        {
            // This is a zero-size box at the object's position. Unity gives the world bounds of
            // the actual shape.
            get { return new Bounds(transform.position, Vector3.zero); }
        }

        // Distance along the (unit) ray to where it enters the shape; false when missed or starting inside.
        internal virtual bool Intersect(Ray ray, out float distance)
        {
            // A collider type that does not override this is never hit by raycasts here. In Unity,
            // every collider shape can be hit.
            distance = 0f;
            return false;
        }

        internal override void CopyFrom(Component original)
        {
            enabled = ((Collider)original).enabled;
            isTrigger = ((Collider)original).isTrigger;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; } = Vector3.zero;
        public Vector3 size { get; set; } = Vector3.one;

        public override Bounds bounds
        {
            get
            {
                Vector3 half = size * 0.5f;
                Bounds b = new Bounds(transform.TransformPoint(center - half), Vector3.zero);
                for (int i = 1; i < 8; i++)
                {
                    Vector3 corner = new Vector3((i & 1) == 0 ? -half.x : half.x, (i & 2) == 0 ? -half.y : half.y, (i & 4) == 0 ? -half.z : half.z);
                    b.Encapsulate(transform.TransformPoint(center + corner));
                }
                return b;
            }
        }

        internal override bool Intersect(Ray ray, out float distance)
        {
            // In the collider's own space the box is axis-aligned; points along the ray map linearly,
            // so the ray parameter found there is the world distance.
            Transform t = transform;
            Vector3 origin = t.InverseTransformPoint(ray.origin);
            Vector3 direction = t.InverseTransformPoint(ray.origin + ray.direction) - origin;
            Vector3 lo = center - size * 0.5f;
            Vector3 hi = center + size * 0.5f;
            float tNear = float.NegativeInfinity;
            float tFar = float.PositiveInfinity;
            distance = 0f;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(direction[i]) < 1e-12f)
                {
                    if (origin[i] < lo[i] || origin[i] > hi[i])
                    {
                        return false;
                    }
                    continue;
                }
                float t1 = (lo[i] - origin[i]) / direction[i];
                float t2 = (hi[i] - origin[i]) / direction[i];
                tNear = Math.Max(tNear, Math.Min(t1, t2));
                tFar = Math.Min(tFar, Math.Max(t1, t2));
            }
            if (tNear > tFar || tNear < 0f)
            {
                return false;
            }
            distance = tNear;
            return true;
        }

        internal override void CopyFrom(Component original)
        {
            base.CopyFrom(original);
            center = ((BoxCollider)original).center;
            size = ((BoxCollider)original).size;
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; } = Vector3.zero;
        public float radius { get; set; } = 0.5f;

        private float WorldRadius
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
            }
        }

        public override Bounds bounds
        {
            get
            {
                float r = WorldRadius;
                return new Bounds(transform.TransformPoint(center), new Vector3(r, r, r) * 2f);
            }
        }

        internal override bool Intersect(Ray ray, out float distance)
        {
            Vector3 toCenter = transform.TransformPoint(center) - ray.origin;
            float r = WorldRadius;
            float along = Vector3.Dot(toCenter, ray.direction);
            float squared = toCenter.sqrMagnitude - along * along;
            distance = 0f;
            if (toCenter.sqrMagnitude <= r * r || squared > r * r)
            {
                return false;
            }
            distance = along - (float)Math.Sqrt(r * r - squared);
            return distance >= 0f;
        }

        internal override void CopyFrom(Component original)
        {
            base.CopyFrom(original);
            center = ((SphereCollider)original).center;
            radius = ((SphereCollider)original).radius;
        }
    }
}
