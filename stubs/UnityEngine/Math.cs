// Stand-in for the Unity engine's Vector2, Vector3, Rect and Camera (orthographic only, nothing drawn).
namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public override string ToString() { return "(" + x + ", " + y + ")"; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public static bool operator ==(Rect a, Rect b) { return a.x == b.x && a.y == b.y && a.width == b.width && a.height == b.height; }
        public static bool operator !=(Rect a, Rect b) { return !(a == b); }
        public override bool Equals(object o) { return o is Rect r && this == r; }
        public override int GetHashCode() { return (x, y, width, height).GetHashCode(); }
    }

    public class Camera : Behaviour
    {
        /// <summary>The viewport, in fractions of the screen.</summary>
        public Rect rect = new Rect(0f, 0f, 1f, 1f);
        /// <summary>Half the viewport's height in world units.</summary>
        public float orthographicSize = 1f;

        /// <summary>The first enabled camera in the scene.</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera cam in FindObjectsOfType<Camera>()) if (cam.enabled) return cam;
                return null;
            }
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            // Pixels per world unit: the viewport's height over the height it shows.
            float w = rect.width * Screen.width, h = rect.height * Screen.height, k = h / (2f * orthographicSize);
            Vector3 c = transform.position;
            return new Vector3(rect.x * Screen.width + w / 2f + (p.x - c.x) * k,
                               rect.y * Screen.height + h / 2f + (p.y - c.y) * k, p.z - c.z);
        }
    }
}
