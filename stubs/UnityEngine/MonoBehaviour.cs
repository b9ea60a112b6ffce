// Stand-in for Unity's MonoBehaviour and Transform (UnityEngine): the engine is not here, so a
// component is a plain object that the host (example/ or a test) creates and drives itself.
namespace UnityEngine
{
    public class Transform
    {
        public Vector3 position = Vector3.zero;
    }

    public class MonoBehaviour
    {
        private readonly Transform m_rTransform = new Transform();

        public Transform transform { get { return (m_rTransform); } }
    }
}
