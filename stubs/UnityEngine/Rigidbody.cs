// Stand-in for UnityEngine.Rigidbody (Unity 4 API): settings; velocities move the object plainly (no gravity, no collisions);
// OnTriggerEnter when its colliders come to overlap a trigger.
using System.Collections.Generic;
namespace UnityEngine
{
    public sealed class Rigidbody : Component
    {
        private List<Collider> touching = new List<Collider>();

        public Vector3 velocity { get; set; } = Vector3.zero;
        public Vector3 angularVelocity { get; set; } = Vector3.zero;
        public float angularDrag { get; set; } = 0.05f;
        public bool isKinematic { get; set; }
        public Vector3 centerOfMass { get; set; } = Vector3.zero;

        internal override void EngineStep(float deltaTime, float unscaledDeltaTime)
        {
            if (isKinematic)
            {
                Touch();
                return;
            }
            angularVelocity = angularVelocity * (1f / (1f + angularDrag * deltaTime));
            if (velocity != Vector3.zero)
            {
                transform.position += velocity * deltaTime;
            }
            if (angularVelocity != Vector3.zero)
            {
                transform.rotation = Quaternion.Euler(angularVelocity * (deltaTime * Mathf.Rad2Deg)) * transform.rotation;
            }
            Touch();
        }

        // A collider of the body's object or its children overlapping another one, either being a trigger, is a contact;
        // a new contact sends OnTriggerEnter(other) to the body's object (to every script, enabled or not, as Unity).
        private void Touch()
        {
            Collider[] own = gameObject.GetComponentsInChildren<Collider>();
            List<Collider> now = new List<Collider>();
            foreach (Component c in Engine.LiveComponents(typeof(Collider)))
            {
                Collider other = (Collider)c;
                foreach (Collider mine in own)
                {
                    if (other.enabled && mine.enabled && (mine.isTrigger || other.isTrigger) && System.Array.IndexOf(own, other) < 0
                        && !now.Contains(other) && mine.bounds.Intersects(other.bounds))
                    {
                        now.Add(other);
                    }
                }
            }
            foreach (Collider other in now)
            {
                if (!touching.Contains(other) && other.enabled && !destroyed)
                {
                    gameObject.SendMessage("OnTriggerEnter", other, SendMessageOptions.DontRequireReceiver);
                }
            }
            touching = now;
        }

        internal override void CopyFrom(Component original)
        {
            Rigidbody o = (Rigidbody)original;
            angularDrag = o.angularDrag;
            isKinematic = o.isKinematic;
            centerOfMass = o.centerOfMass;
        }
    }
}
