// Stand-in for the Unity engine's Rigidbody: keeps its settings; no forces are simulated.
namespace UnityEngine
{
    public partial class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;

        public Vector3 position
        {
            get { return transform.position; }
            set { transform.position = value; }
        }

        public Quaternion rotation
        {
            get { return transform.rotation; }
            set { transform.rotation = value; }
        }
    }
}
