// Stand-in for the Unity engine (the host program): colliders, rigidbodies, Physics.Raycast against
// box colliders, and the camera that turns screen points into rays.
namespace UnityEngine
{
    public class Collider : Behaviour
    {
        public bool isTrigger;
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
        public Rigidbody attachedRigidbody
        {
            get { for (Transform t = transform; t != null; t = t.parent) { Rigidbody r = t.GetComponent<Rigidbody>(); if (r != null) return r; } return null; }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        public override Bounds bounds
        {
            // The box is scaled but not rotated. Unity's bounds is the world-space box that
            // encloses the rotated collider.
            get { return new Bounds(transform.TransformPoint(center), Vector3.Scale(transform.lossyScale, size)); }
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic, useGravity;
        public Vector3 velocity;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public static class Physics
    {
        /// <summary>Casts along z through the interface plane: the nearest enabled box collider under the point.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float distance, int layerMask)
        {
            hit = new RaycastHit();
            float best = float.MaxValue;
            foreach (Object o in Object.FindObjectsOfType(typeof(Collider)))
            {
                Collider c = (Collider)o;
                // ray.direction is never read: every ray runs along +z here, whatever direction it
                // was given.
                if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0 || !c.bounds.Contains(ray.origin)) continue;
                // Distance runs to the box centre, not to its near face as in Unity. A box of
                // depth 2 centred at z 5, hit from z 0, gives 5 here where Unity gives 4.
                float d = c.bounds.center.z - ray.origin.z;
                if (d < 0 || d > distance || d >= best) continue;
                best = d;
                hit.collider = c; hit.distance = d; hit.point = new Vector3(ray.origin.x, ray.origin.y, c.bounds.center.z);
            }
            return hit.collider != null;
        }

        public static bool Raycast(Ray ray, out RaycastHit hit, float distance) { return Raycast(ray, out hit, distance, -1); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
        {
            return Raycast(new Ray(origin, direction), out hit, distance, -1);
        }
    }

    /// <summary>An orthographic camera: orthographicSize is half the screen height in world units.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 1f, fieldOfView = 60f, depth;
        public bool orthographic = true;
        public Rect rect = new Rect(0, 0, 1, 1);
        public Color backgroundColor;

        public static Camera main
        {
            get
            {
                // Unity's Camera.main also requires the camera to be enabled. This stub returns
                // the first camera tagged MainCamera on an active object, enabled or not.
                foreach (Object o in FindObjectsOfType(typeof(Camera))) if (((Camera)o).tag == "MainCamera") return (Camera)o;
                return null;
            }
        }

        float Unit { get { return orthographicSize * 2f / Screen.height; } }

        /// <summary>
        /// orthographic, fieldOfView and rect are never read. So a perspective camera or a partial
        /// viewport maps points as a full-screen orthographic camera would.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * Unit, c.y + (p.y - Screen.height / 2f) * Unit, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) / Unit + Screen.width / 2f, (p.y - c.y) / Unit + Screen.height / 2f, p.z - c.z);
        }

        public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), Vector3.forward); }
    }
}
