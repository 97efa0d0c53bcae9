// Stand-in of the Unity engine, not the engine itself: time, input, random numbers, logging, saved
// data and the plain components, with only the members that the game's scripts and the start use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// A fixed frame time, 50 frames a second.
        /// </summary>
        public static float deltaTime
        {
            get { return 0.02f; }
        }
    }

    public enum KeyCode
    {
        O,
        P
    }

    public static class Input
    {
        /// <summary>
        /// The key that the start holds down for one frame, if any.
        /// </summary>
        internal static KeyCode? down;

        public static bool GetKeyDown(KeyCode key)
        {
            return down == key;
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>
        /// The upper bound is left out.
        /// </summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Mathf
    {
        public static int FloorToInt(float f)
        {
            return (int)Math.Floor(f);
        }

        public static float MoveTowards(float current, float target, float maxDelta)
        {
            if (Math.Abs(target - current) <= maxDelta)
            {
                return target;
            }
            return current + Math.Sign(target - current) * maxDelta;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    /// <summary>
    /// Saved data, kept in a file in the working directory so that a second launch finds it.
    /// </summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, object> values;

        static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, object>();
                    foreach (string line in File.Exists(FileName) ? File.ReadAllLines(FileName) : new string[0])
                    {
                        string[] parts = line.Split('\t');
                        values[parts[0]] = parts[1] == "int" ? int.Parse(parts[2])
                            : parts[1] == "float" ? float.Parse(parts[2], CultureInfo.InvariantCulture) : (object)parts[2];
                    }
                }
                return values;
            }
        }

        static void Save()
        {
            File.WriteAllLines(FileName, Values.Select(v => v.Key + "\t" + (v.Value is int ? "int" : v.Value is float ? "float" : "string")
                + "\t" + Convert.ToString(v.Value, CultureInfo.InvariantCulture)));
        }

        static T Get<T>(string key, T defaultValue)
        {
            object value;
            return Values.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
        }

        static void Set(string key, object value)
        {
            Values[key] = value;
            Save();
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Get(key, defaultValue);
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return Get(key, defaultValue);
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Get(key, defaultValue);
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value);
        }

        public static void SetFloat(string key, float value)
        {
            Set(key, value);
        }

        public static void SetString(string key, string value)
        {
            Set(key, value);
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            Values.Remove(key);
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }
    }

    /// <summary>
    /// Art is not shipped: a sprite is a blank placeholder with a name.
    /// </summary>
    public class Sprite : Object
    {
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1f;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }
}
