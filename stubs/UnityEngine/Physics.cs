// Stand-in for the Unity engine: Rigidbody, Collision, Collider, Physics, LayerMask and Camera. No
// physics simulation: contacts are delivered by the host (Engine.Hit, Engine.Trigger).
using System;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public bool isKinematic;
        public Vector3 velocity;
        public Vector3 angularVelocity;

        /// <summary>
        /// One physics step of 0.02 s on a mass of 1; nothing when kinematic.
        /// </summary>
        public void AddForce(Vector3 force)
        {
            if (!isKinematic)
            {
                velocity = velocity + force * 0.02f;
            }
        }
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public GameObject gameObject { get; }

        internal Collision(GameObject other)
        {
            gameObject = other;
        }
    }

    public static class Physics
    {
        /// <summary>
        /// Each active object whose layer is in the mask is a horizontal plane at its position.y;
        /// the first crossing from start to end is the hit.
        /// </summary>
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask)
        {
            hitInfo = default;
            float nearest = float.MaxValue;
            foreach (GameObject plane in Engine.Objects)
            {
                float t = (start.y - plane.transform.position.y) / (start.y - end.y);
                if ((layerMask & (1 << plane.layer)) != 0 && t > 0 && t <= 1 && t < nearest)
                {
                    nearest = t;
                    hitInfo.point = start + (end - start) * t;
                }
            }
            return nearest <= 1;
        }
    }

    public struct LayerMask
    {
        public static int NameToLayer(string layerName)
        {
            switch (layerName)
            {
                case "Default": return 0;
                case "UI": return 5;
                case "Ground": return 8;
                default: return -1;
            }
        }
    }

    public class Camera : Behaviour
    {
        const float Width = 1920, Height = 1080, FieldOfView = 60;

        /// <summary>
        /// The active camera on an object tagged "MainCamera".
        /// </summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject gameObject in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    Camera camera = gameObject.GetComponent<Camera>();
                    if (camera != null && camera.enabled)
                    {
                        return camera;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// A perspective ray from the camera through a point of a 1920x1080 screen, origin at the
        /// bottom left.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 pos)
        {
            float tangent = MathF.Tan(FieldOfView / 2 * Mathf.Deg2Rad);
            Vector3 local = new Vector3((pos.x / Width * 2 - 1) * tangent * Width / Height, (pos.y / Height * 2 - 1) * tangent, 1);
            return new Ray(transform.position, transform.rotation * local);
        }
    }
}
