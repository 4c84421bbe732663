// Stand-in for the Unity engine's Application, Debug, PlayerPrefs and WaitForSeconds: only the
// members the game's scripts, the example and the tests call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Application
    {
        public static string loadedLevelName { get; internal set; }

        /// <summary>
        /// The level loads at the start of the next frame; an unknown name is logged and nothing
        /// loads.
        /// </summary>
        public static void LoadLevel(string name)
        {
            if (Player.levels.ContainsKey(name))
            {
                Player.pendingLevel = name;
            }
            else
            {
                Debug.Log("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
            }
        }
    }

    public static class Debug
    {
        /// <summary>
        /// Writes to standard error, the player's log.
        /// </summary>
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    /// <summary>
    /// Kept in memory for the life of the process.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public static float GetFloat(string key)
        {
            float value;
            return floats.TryGetValue(key, out value) ? value : 0f;
        }

        public static void SetFloat(string key, float value)
        {
            floats[key] = value;
        }

        public static void DeleteAll()
        {
            floats.Clear();
        }
    }

    public class WaitForSeconds
    {
        public WaitForSeconds(float seconds)
        {
        }
    }
}
