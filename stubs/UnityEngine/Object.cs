// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Transform, MonoBehaviour): only the members the game's scripts and the example call.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        #region Destruction
        /// <summary>
        /// As in Unity, an object is destroyed at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Player.doomed.Add(obj);
        }

        public static void DestroyImmediate(Object obj)
        {
            obj.Kill();
        }

        /// <summary>
        /// Unity also accepts a component here and keeps its game object; this stub casts to
        /// GameObject, so passing a component throws InvalidCastException.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }

        internal virtual void Kill()
        {
            destroyed = true;
        }
        #endregion

        #region Equality
        /// <summary>
        /// A destroyed object compares equal to null.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aGone = (object)a == null || a.destroyed;
            bool bGone = (object)b == null || b.destroyed;
            if (aGone || bGone)
            {
                return aGone && bGone;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return this == other as Object;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        public GameObject(string name)
        {
            this.name = name;
            tag = "Untagged";
            transform = AddComponent<Transform>();
            Player.objects.Add(this);
        }

        public string tag { get; set; }

        public Transform transform { get; private set; }

        public AudioSource audio
        {
            get { return GetComponent<AudioSource>(); }
        }

        /// <summary>
        /// A new script's Awake runs at the start of the next frame, once its level is built.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            // Unity runs Awake inside AddComponent on an active object; this stub queues the
            // script in Player.awaiting, and Awake runs at the next frame instead.
            if (component is MonoBehaviour)
            {
                Player.awaiting.Add(component);
            }
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            // A component destroyed on its own stays in this list, so this stub can return it
            // (comparing equal to null) where Unity would skip it.
            foreach (Component component in components)
            {
                if (component is T)
                {
                    return (T)component;
                }
            }
            return null;
        }

        /// <summary>
        /// Calls the method, public or not, on each script of this object.
        /// </summary>
        public void SendMessage(string methodName)
        {
            bool received = false;
            foreach (Component component in components.ToArray())
            {
                if (component is MonoBehaviour && Player.Call((MonoBehaviour)component, methodName))
                {
                    received = true;
                }
            }
            if (!received)
            {
                Debug.Log("SendMessage " + methodName + " has no receiver!");
            }
        }

        public static GameObject Find(string name)
        {
            return Player.objects.Find(o => o.name == name);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Player.objects.FindAll(o => o.tag == tag).ToArray();
        }

        internal override void Kill()
        {
            base.Kill();
            foreach (Component component in components)
            {
                component.Kill();
            }
            Player.objects.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public AudioSource audio
        {
            get { return gameObject.audio; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Transform : Component
    {
        public Transform()
        {
            rotation = new Quaternion(0, 0, 0, 1);
        }

        public Vector3 position { get; set; }

        public Quaternion rotation { get; set; }

        /// <summary>
        /// Turns by Euler angles in degrees about the object's own axes: z, then x, then y.
        /// </summary>
        public void Rotate(Vector3 eulers)
        {
            rotation = rotation * Turn(0, 1, 0, eulers.y) * Turn(1, 0, 0, eulers.x) * Turn(0, 0, 1, eulers.z);
        }

        static Quaternion Turn(float x, float y, float z, float degrees)
        {
            double half = degrees * System.Math.PI / 360;
            float sin = (float)System.Math.Sin(half);
            return new Quaternion(x * sin, y * sin, z * sin, (float)System.Math.Cos(half));
        }
    }
}
