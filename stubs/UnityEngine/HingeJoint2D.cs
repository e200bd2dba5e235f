// Stand-in for UnityEngine.HingeJoint2D: its motor turns its body about its anchor, within its limits.
namespace UnityEngine
{
    /// <summary>The motor of a 2D joint.</summary>
    public struct JointMotor2D
    {
        /// <summary>Degrees a second.</summary>
        public float motorSpeed { get; set; }
    }

    /// <summary>The angles, in degrees from where a hinge's body was at its first step, that it keeps within.</summary>
    public struct JointAngleLimits2D
    {
        public float min { get; set; }
        public float max { get; set; }
    }

    /// <summary>Holds its body at its anchor; its motor turns the body there at its speed each fixed step, within its
    /// limits when it uses them. No torque, mass or swing: the motor's speed is the body's.</summary>
    public class HingeJoint2D : Behaviour
    {
        bool holding;
        Vector2 pivot;
        float angle, lastZ;

        static HingeJoint2D()
        {
            // Physics2D hooks its step first: the bodies move by their velocity, then the joints hold them.
            Physics2D.Start();
            Engine.FixedStep += dt =>
            {
                foreach (HingeJoint2D joint in FindObjectsOfType<HingeJoint2D>())
                    if (joint.enabled) joint.Step(dt);
            };
        }

        /// <summary>The point the body turns about, in the body's own space.</summary>
        public Vector2 anchor { get; set; }

        public bool useMotor { get; set; }
        public JointMotor2D motor { get; set; }
        public bool useLimits { get; set; }
        public JointAngleLimits2D limits { get; set; }

        /// <summary>Turns the body (the Rigidbody2D on this object, if any, else its transform) about the anchor, which
        /// stays where it was in the world at the joint's first step.</summary>
        void Step(float dt)
        {
            Transform body = transform;
            float z = body.eulerAngles.z;
            if (!holding)
            {
                holding = true;
                pivot = body.TransformPoint(anchor);
                lastZ = z;
            }
            angle += Mathf.DeltaAngle(lastZ, z);
            float turned = angle + (useMotor ? motor.motorSpeed * dt : 0);
            if (useLimits) turned = Mathf.Clamp(turned, limits.min, limits.max);
            body.rotation = Quaternion.AngleAxis(turned - angle, Vector3.forward) * body.rotation;
            body.position += (Vector3)(pivot - (Vector2)body.TransformPoint(anchor));
            Rigidbody2D rigidbody = GetComponent<Rigidbody2D>();
            if (rigidbody != null)
            {
                rigidbody.velocity = Vector2.zero;
                rigidbody.angularVelocity = (turned - angle) / dt;
            }
            angle = turned;
            lastZ = body.eulerAngles.z;
        }
    }
}
