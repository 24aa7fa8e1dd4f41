// Stand-in for UnityEngine.Rigidbody (Unity 4 API): settings; forces and velocities move the object plainly (no gravity, no collisions).
namespace UnityEngine
{
    public sealed class Rigidbody : Component
    {
        private Vector3 force = Vector3.zero;
        private Vector3 torque = Vector3.zero;

        public Vector3 velocity { get; set; } = Vector3.zero;
        public Vector3 angularVelocity { get; set; } = Vector3.zero;
        public float mass { get; set; } = 1f;
        public float drag { get; set; }
        public float angularDrag { get; set; } = 0.05f;
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }
        public Vector3 centerOfMass { get; set; } = Vector3.zero;

        public void AddForce(Vector3 force)
        {
            this.force += force;
        }

        public void AddRelativeForce(Vector3 force)
        {
            this.force += transform.TransformDirection(force);
        }

        public void AddTorque(Vector3 torque)
        {
            this.torque += torque;
        }

        internal override void EngineStep(float deltaTime, float unscaledDeltaTime)
        {
            if (isKinematic)
            {
                force = Vector3.zero;
                torque = Vector3.zero;
                return;
            }
            velocity = (velocity + force * (deltaTime / mass)) * (1f / (1f + drag * deltaTime));
            angularVelocity = (angularVelocity + torque * (deltaTime / mass)) * (1f / (1f + angularDrag * deltaTime));
            force = Vector3.zero;
            torque = Vector3.zero;
            if (velocity != Vector3.zero)
            {
                transform.position += velocity * deltaTime;
            }
            if (angularVelocity != Vector3.zero)
            {
                transform.rotation = Quaternion.Euler(angularVelocity * (deltaTime * Mathf.Rad2Deg)) * transform.rotation;
            }
        }

        internal override void CopyFrom(Component original)
        {
            Rigidbody o = (Rigidbody)original;
            mass = o.mass;
            drag = o.drag;
            angularDrag = o.angularDrag;
            useGravity = o.useGravity;
            isKinematic = o.isKinematic;
            centerOfMass = o.centerOfMass;
        }
    }
}
