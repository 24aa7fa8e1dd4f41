// Stand-in for UnityEngine.Physics and RaycastHit (Unity 4 API): raycasts against box and sphere colliders.
namespace UnityEngine
{
    public sealed class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            return Raycast(new Ray(origin, direction), out hitInfo, distance, layerMask);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            hitInfo = new RaycastHit();
            bool found = false;
            foreach (Component c in Engine.LiveComponents(typeof(Collider)))
            {
                Collider collider = (Collider)c;
                float d;
                if (collider.enabled && (layerMask & (1 << collider.gameObject.layer)) != 0
                    && collider.Intersect(ray, out d) && d <= distance && (!found || d < hitInfo.distance))
                {
                    found = true;
                    hitInfo = new RaycastHit(collider, d);
                }
            }
            return found;
        }
    }

    /// <summary>
    /// This hit carries only the collider and the distance. Unity's RaycastHit also gives the
    /// point, normal and other data.
    /// </summary>
    public struct RaycastHit
    {
        private Collider hitCollider;
        private float hitDistance;

        internal RaycastHit(Collider collider, float distance)
        {
            hitCollider = collider;
            hitDistance = distance;
        }

        public Collider collider
        {
            get { return hitCollider; }
        }

        public float distance
        {
            get { return hitDistance; }
        }
    }
}
