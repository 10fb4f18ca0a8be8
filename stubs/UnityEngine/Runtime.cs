// Stand-in for the engine's runtime services (Time, Application, Input, Cursor, Screen, Debug,
// WaitForSeconds, RequireComponent, KeyCode, ScreenOrientation), run by the player's frames.
using System;

namespace UnityEngine
{
    public static class Time
    {
        public static float time => (float)Engine.time;
        /// <summary>
        /// Fixed at 1/30 s in this stub, where Unity's deltaTime is the measured length of the last
        /// frame.
        /// </summary>
        public static float deltaTime => Engine.step;
    }

    public static class Application
    {
        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadLevel(string name)
        {
            Engine.level = name;
        }

        public static void Quit()
        {
            Engine.quit = true;
        }
    }

    public static class Input
    {
        internal static KeyCode? held;

        public static Vector3 mousePosition { get; internal set; }

        /// <summary>
        /// Only one key can be held at a time here.
        /// </summary>
        public static bool GetKey(KeyCode key) => held == key;
    }

    public static class Cursor
    {
        public static bool visible { get; set; }
    }

    public static class Screen
    {
        public static bool fullScreen { get; set; }
        public static ScreenOrientation orientation { get; set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        internal readonly Type type;

        public RequireComponent(Type type)
        {
            this.type = type;
        }
    }

    public enum KeyCode { Escape }

    public enum ScreenOrientation { LandscapeLeft }
}
