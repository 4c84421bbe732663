// Stand-in for the Unity player loop. Not Unity API: the host (example/ or a test) registers the
// levels, runs the frames and passes clicks and taps in.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Player
    {
        internal static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> awaiting = new List<Component>();
        internal static readonly List<Object> doomed = new List<Object>();
        internal static string pendingLevel;
        static Vector2? tap;

        /// <summary>
        /// What the last frame's OnGUI drew: each label's text and each button as [text].
        /// </summary>
        public static readonly List<string> Drawn = new List<string>();

        #region Host
        /// <summary>
        /// build creates the objects the level's scene holds.
        /// </summary>
        public static void AddLevel(string name, Action build)
        {
            levels[name] = build;
        }

        /// <summary>
        /// Loads a pending level, then runs Awake, Start, Update and OnGUI of the live scripts.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Input.mouseDown = tap.HasValue;
            if (tap.HasValue)
            {
                Input.mousePosition = tap.Value;
                tap = null;
            }
            if (pendingLevel != null)
            {
                Load();
            }
            foreach (Component component in awaiting.ToArray())
            {
                awaiting.Remove(component);
                if (component != null)
                {
                    Call((MonoBehaviour)component, "Awake");
                }
            }
            List<MonoBehaviour> behaviours = Behaviours();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour != null && !behaviour.started)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour != null)
                {
                    Call(behaviour, "Update");
                }
            }
            Drawn.Clear();
            GUI.buttons.Clear();
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (behaviour != null)
                {
                    Call(behaviour, "OnGUI");
                }
            }
            GUI.click = null;
            Input.mouseDown = false;
            DestroyDoomed();
        }

        /// <summary>
        /// Clicks the button with this text as the last frame drew it; the next frame's OnGUI sees
        /// the click. False when no such button was drawn.
        /// </summary>
        public static bool Click(string text)
        {
            foreach (KeyValuePair<string, Rect> button in GUI.buttons)
            {
                if (button.Key == text)
                {
                    GUI.click = button.Value.center;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// A mouse press at this screen point during the next frame.
        /// </summary>
        public static void Tap(Vector2 screenPoint)
        {
            tap = screenPoint;
        }

        /// <summary>
        /// Destroys every object and forgets pending input and loads, for a test to start clean.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject gameObject in objects.ToArray())
            {
                gameObject.Kill();
            }
            awaiting.Clear();
            doomed.Clear();
            pendingLevel = null;
            tap = null;
            GUI.click = null;
            Drawn.Clear();
            GUI.buttons.Clear();
            Application.loadedLevelName = null;
        }
        #endregion

        #region Engine
        /// <summary>
        /// Destroys what is not kept by DontDestroyOnLoad, then builds the level.
        /// </summary>
        static void Load()
        {
            string name = pendingLevel;
            pendingLevel = null;
            DestroyDoomed();
            foreach (GameObject gameObject in objects.ToArray())
            {
                if (!gameObject.kept)
                {
                    gameObject.Kill();
                }
            }
            Application.loadedLevelName = name;
            levels[name]();
        }

        static void DestroyDoomed()
        {
            foreach (Object obj in doomed.ToArray())
            {
                obj.Kill();
            }
            doomed.Clear();
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject gameObject in objects)
            {
                foreach (Component component in gameObject.components)
                {
                    if (component is MonoBehaviour && !awaiting.Contains(component))
                    {
                        behaviours.Add((MonoBehaviour)component);
                    }
                }
            }
            return behaviours;
        }

        /// <summary>
        /// Calls the script's method, public or not, if it has one. As in Unity, an exception is
        /// logged and the frame goes on.
        /// </summary>
        internal static bool Call(MonoBehaviour behaviour, string method)
        {
            MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (info == null)
            {
                return false;
            }
            try
            {
                info.Invoke(behaviour, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
            return true;
        }
        #endregion
    }
}
