// Stand-in for UnityEngine.Bounds (Unity 4 API): an axis-aligned box given by centre and extents.
namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity's Bounds, this stub has no center or extents properties and no Contains method.
    /// </summary>
    public struct Bounds
    {
        private Vector3 boxCenter;
        private Vector3 boxExtents;

        public Bounds(Vector3 center, Vector3 size)
        {
            boxCenter = center;
            boxExtents = size * 0.5f;
        }

        public Vector3 size
        {
            get { return boxExtents * 2f; }
            set { boxExtents = value * 0.5f; }
        }

        public Vector3 min
        {
            get { return boxCenter - boxExtents; }
            set { SetMinMax(value, max); }
        }

        public Vector3 max
        {
            get { return boxCenter + boxExtents; }
            set { SetMinMax(min, value); }
        }

        public void SetMinMax(Vector3 min, Vector3 max)
        {
            boxExtents = (max - min) * 0.5f;
            boxCenter = min + boxExtents;
        }

        public void Encapsulate(Vector3 point)
        {
            SetMinMax(Vector3.Min(min, point), Vector3.Max(max, point));
        }

        public bool Intersects(Bounds bounds)
        {
            Vector3 lo = min, hi = max, olo = bounds.min, ohi = bounds.max;
            return lo.x <= ohi.x && hi.x >= olo.x && lo.y <= ohi.y && hi.y >= olo.y && lo.z <= ohi.z && hi.z >= olo.z;
        }
    }
}
