// Stand-in for the engine (UnityEngine): Rigidbody, joints and forces as plain holders (no simulation)
namespace UnityEngine
{
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
        FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
    }

    public enum ForceMode { Force = 0, Impulse = 1 }

    public class Rigidbody : Component
    {
        /// <summary>
        /// Setting velocity moves nothing here, because no physics step advances the body; in Unity
        /// the body is carried along by it each physics step.
        /// </summary>
        public Vector3 velocity { get; set; }
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
        public RigidbodyConstraints constraints { get; set; }
        public Vector3 centerOfMass { get; set; }
        public Vector3 inertiaTensor { get; set; } = new Vector3(1f, 1f, 1f);
        public bool freezeRotation
        {
            get { return (constraints & RigidbodyConstraints.FreezeRotation) == RigidbodyConstraints.FreezeRotation; }
            set { constraints = value ? constraints | RigidbodyConstraints.FreezeRotation : constraints & ~RigidbodyConstraints.FreezeRotation; }
        }

        // forces only act through a simulation, which this stand-in does not run
        public void AddForce(Vector3 force) { }
        public void AddForce(Vector3 force, ForceMode mode) { }
        public void AddTorque(float x, float y, float z, ForceMode mode) { }
        public void WakeUp() { }
    }

    public class HingeJoint : Component { }

    public class ConstantForce : Behaviour { }
}
