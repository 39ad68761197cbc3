// Stand-in for the Unity engine, not the engine itself: a plain 2D physics step with no collision
// detection (contacts come through SendMessage); a fixed joint holds its body where it was first held.
namespace UnityEngine
{
    public enum ForceMode2D { Force }

    public class Collider2D : Behaviour { }

    public class Rigidbody2D : Component
    {
        public float mass = 1, drag, angularDrag = 0.05f, gravityScale = 1;
        public Vector2 velocity, centerOfMass;
        public float angularVelocity;
        Vector2 force;
        float torque;

        public Vector2 position { get => transform.position; set => transform.position = value; }
        public float rotation { get => transform.rotation.raw.z; set => transform.rotation = Quaternion.Euler(0, 0, value); }

        public void AddForce(Vector2 force) => this.force += force;
        public void AddTorque(float torque, ForceMode2D mode) => this.torque += torque;

        internal static void Step()
        {
            float dt = Time.deltaTime;
            foreach (var body in Engine.Active<Rigidbody2D>())
            {
                var joint = body.GetComponent<FixedJoint2D>();
                if (joint != null && joint.enabled && joint.connectedBody != null) continue;
                body.velocity = (body.velocity + (body.force / body.mass + new Vector2(0, -9.81f * body.gravityScale)) * dt) / (1 + body.drag * dt);
                // Torque is divided by mass here, where Unity divides by the body's rotational
                // inertia.
                body.angularVelocity = (body.angularVelocity + body.torque / body.mass * Mathf.Rad2Deg * dt) / (1 + body.angularDrag * dt);
                body.position += body.velocity * dt;
                body.rotation += body.angularVelocity * dt;
                body.force = Vector2.zero;
                body.torque = 0;
            }
            foreach (var joint in Engine.Active<FixedJoint2D>()) joint.Hold();
        }
    }

    public class FixedJoint2D : Behaviour
    {
        public Rigidbody2D connectedBody;
        bool anchored;
        Vector3 anchor;
        float angle;

        internal void Hold()
        {
            if (connectedBody == null) return;
            var other = connectedBody.transform;
            if (!anchored)
            {
                anchor = other.InverseTransformPoint(transform.position);
                angle = transform.rotation.raw.z - other.rotation.raw.z;
                anchored = true;
            }
            // The body is set exactly in place and stopped; Unity's FixedJoint2D has a spring
            // frequency and damping ratio and can flex.
            transform.position = other.TransformPoint(anchor);
            transform.rotation = Quaternion.Euler(0, 0, other.rotation.raw.z + angle);
            var body = GetComponent<Rigidbody2D>();
            if (body != null) body.velocity = Vector2.zero;
        }
    }
}
