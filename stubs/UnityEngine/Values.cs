// Stand-in for the Unity engine, which can't be had here: vectors, time, input, the cursor and
// scene loading, with only the members that the game's scripts, example/ and tests/ call.
using System.Globalization;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : new Vector3(0, 0, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

        // t is clamped to 0..1, so an infinite t lands on b.
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp(t, 0, 1);

        public override string ToString() =>
            string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x + 0f, y + 0f, z + 0f);
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
    }

    public static class Time
    {
        // One frame is one fixed step, in FixedUpdate and Update alike.
        public static float deltaTime => 0.02f;
    }

    /// <summary>
    /// Only these keys exist, numbered from 0, unlike Unity's KeyCode with its own values.
    /// </summary>
    public enum KeyCode
    {
        W, A, S, D, UpArrow, DownArrow, LeftArrow, RightArrow,
        LeftShift, Space, E, R, F, Escape, Alpha1, Alpha2, Alpha3, Alpha4
    }

    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();
        static float mouseX, mouseY;

        internal static void Next(IEnumerable<KeyCode> keys, float x, float y)
        {
            before = held;
            held = new HashSet<KeyCode>(keys);
            mouseX = x;
            mouseY = y;
        }

        public static bool anyKey => held.Count > 0;

        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && before.Contains(key);
        /// <summary>
        /// Names are parsed as enum names with case ignored, so a Unity key name such as "left
        /// shift" throws here.
        /// </summary>
        public static bool GetKeyDown(string name) => GetKeyDown(Enum.Parse<KeyCode>(name, true));
        public static bool GetKeyUp(string name) => GetKeyUp(Enum.Parse<KeyCode>(name, true));

        /// <summary>
        /// Horizontal and Vertical jump straight to -1, 0 or 1, without the smoothing Unity gives
        /// keyboard axes.
        /// </summary>
        public static float GetAxis(string axisName) => axisName switch
        {
            "Horizontal" => Held(KeyCode.D, KeyCode.RightArrow) - Held(KeyCode.A, KeyCode.LeftArrow),
            "Vertical" => Held(KeyCode.W, KeyCode.UpArrow) - Held(KeyCode.S, KeyCode.DownArrow),
            "Mouse X" => mouseX,
            "Mouse Y" => mouseY,
            _ => throw new ArgumentException("Input axis " + axisName + " is not set up")
        };

        static float Held(KeyCode key, KeyCode arrow) => held.Contains(key) || held.Contains(arrow) ? 1 : 0;
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}

namespace UnityEngine.SceneManagement
{
    // No scene files exist here: loading records the name and writes "load NAME".
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.loadedScene = sceneName;
            Console.WriteLine("load " + sceneName);
        }
    }
}
