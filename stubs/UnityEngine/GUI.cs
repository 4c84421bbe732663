// Stand-in for the Unity engine's immediate-mode GUI (GUI, GUIStyle, Texture2D): each call records
// what it drew in Player.Drawn, and a button answers a click the host passed in.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUI
    {
        internal static readonly List<KeyValuePair<string, Rect>> buttons = new List<KeyValuePair<string, Rect>>();
        internal static Vector2? click;

        /// <summary>
        /// True when the pending click falls in the rect; the first such button takes the click.
        /// </summary>
        public static bool Button(Rect position, string text)
        {
            Player.Drawn.Add("[" + text + "]");
            buttons.Add(new KeyValuePair<string, Rect>(text, position));
            if (click.HasValue && position.Contains(click.Value))
            {
                click = null;
                return true;
            }
            return false;
        }

        public static void Label(Rect position, string text)
        {
            Player.Drawn.Add(text);
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Label(position, text);
        }
    }

    public class GUIStyle
    {
    }

    public class Texture2D : Object
    {
    }
}
