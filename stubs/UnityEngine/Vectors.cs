// Stand-in for Unity's Vector2 and Vector3 (UnityEngine): only the members the game calls.
namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float fX, float fY) { x = fX; y = fY; }

        public static Vector2 zero { get { return (new Vector2(0.00f, 0.00f)); } }

        public static Vector2 operator +(Vector2 v2A, Vector2 v2B) { return (new Vector2(v2A.x + v2B.x, v2A.y + v2B.y)); }
        /// <summary>
        /// Compares exactly, unlike Unity, whose == also treats vectors that differ by a tiny
        /// amount as equal; the Vector3 operator below does the same.
        /// </summary>
        public static bool operator ==(Vector2 v2A, Vector2 v2B) { return (v2A.x == v2B.x && v2A.y == v2B.y); }
        public static bool operator !=(Vector2 v2A, Vector2 v2B) { return (!(v2A == v2B)); }

        public override bool Equals(object rOther) { return (rOther is Vector2 && this == (Vector2)rOther); }
        public override int GetHashCode() { return (x.GetHashCode() ^ (y.GetHashCode() << 2)); }
        public override string ToString() { return ("(" + x + ", " + y + ")"); }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float fX, float fY, float fZ) { x = fX; y = fY; z = fZ; }

        public static Vector3 zero { get { return (new Vector3(0.00f, 0.00f, 0.00f)); } }

        public static bool operator ==(Vector3 v3A, Vector3 v3B) { return (v3A.x == v3B.x && v3A.y == v3B.y && v3A.z == v3B.z); }
        public static bool operator !=(Vector3 v3A, Vector3 v3B) { return (!(v3A == v3B)); }

        public override bool Equals(object rOther) { return (rOther is Vector3 && this == (Vector3)rOther); }
        public override int GetHashCode() { return (x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2)); }
        public override string ToString() { return ("(" + x + ", " + y + ", " + z + ")"); }
    }
}
