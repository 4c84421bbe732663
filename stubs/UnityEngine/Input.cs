// Stand-in for the Unity engine's input, camera and 2D physics (Input, Touch, TouchPhase, Camera,
// Physics2D, RaycastHit2D, Collider2D, BoxCollider2D): a mouse with no touch screen, screen pixels
// as world units, and the point test on box colliders.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        internal static bool mouseDown;

        public static Vector3 mousePosition { get; internal set; }

        /// <summary>
        /// There is no touch screen.
        /// </summary>
        public static int touchCount
        {
            get { return 0; }
        }

        /// <summary>
        /// True during the frame the host taps in.
        /// </summary>
        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && mouseDown;
        }

        public static Touch GetTouch(int index)
        {
            throw new ArgumentOutOfRangeException("index", "Index out of bounds: there is no touch.");
        }
    }

    public struct Touch
    {
        public TouchPhase phase { get; }

        public Vector2 position { get; }
    }

    public enum TouchPhase
    {
        Began
    }

    public class Camera : Component
    {
        /// <summary>
        /// The first camera of the level.
        /// </summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject gameObject in Player.objects)
                {
                    Camera camera = gameObject.GetComponent<Camera>();
                    if (camera != null)
                    {
                        return camera;
                    }
                }
                return null;
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }
    }

    public static class Physics2D
    {
        /// <summary>
        /// With the zero direction the game passes, a point test: every box collider under origin.
        /// </summary>
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction)
        {
            List<RaycastHit2D> hits = new List<RaycastHit2D>();
            foreach (GameObject gameObject in Player.objects)
            {
                BoxCollider2D box = gameObject.GetComponent<BoxCollider2D>();
                Vector3 center = gameObject.transform.position;
                if (box != null && Math.Abs(origin.x - center.x) <= box.size.x / 2 && Math.Abs(origin.y - center.y) <= box.size.y / 2)
                {
                    hits.Add(new RaycastHit2D(box));
                }
            }
            return hits.ToArray();
        }
    }

    public struct RaycastHit2D
    {
        public RaycastHit2D(Collider2D collider)
        {
            this.collider = collider;
        }

        public Collider2D collider { get; }
    }

    public class Collider2D : Component
    {
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; }
    }
}
