// Stand-in for the Unity engine, which can't run here: values, time, input, the cursor, assets,
// sound and rendering, with only the members that the scripts and the example call.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    /// <summary>
    /// An RGBA colour.
    /// </summary>
    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
        }
    }

    /// <summary>
    /// A 2D vector.
    /// </summary>
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", x, y);
        }
    }

    /// <summary>
    /// A 3D vector.
    /// </summary>
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }

    /// <summary>
    /// The loop's time.
    /// </summary>
    public static class Time
    {
        public static float time
        {
            get { return (float)EngineLoop.time; }
        }

        public static float deltaTime;
    }

    public enum KeyCode
    {
        N,
        Y,
    }

    /// <summary>
    /// Keys pressed through the loop.
    /// </summary>
    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return EngineLoop.down.Contains(key);
        }
    }

    /// <summary>
    /// Prints log lines.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public enum CursorLockMode
    {
        None,
        Locked,
    }

    /// <summary>
    /// The mouse cursor's state.
    /// </summary>
    public static class Cursor
    {
        public static CursorLockMode lockState;
        public static bool visible = true;
    }

    /// <summary>
    /// Random values.
    /// </summary>
    public static class Random
    {
        private static System.Random random = new System.Random();

        /// <summary>
        /// A random point inside a sphere of radius 1.
        /// </summary>
        public static Vector3 insideUnitSphere
        {
            get
            {
                while (true)
                {
                    Vector3 v = new Vector3((float)random.NextDouble() * 2 - 1, (float)random.NextDouble() * 2 - 1, (float)random.NextDouble() * 2 - 1);
                    if (v.x * v.x + v.y * v.y + v.z * v.z <= 1)
                    {
                        return v;
                    }
                }
            }
        }
    }

    /// <summary>
    /// An image asset.
    /// </summary>
    public class Sprite : Object
    {
    }

    /// <summary>
    /// A texture asset.
    /// </summary>
    public class Texture : Object
    {
    }

    /// <summary>
    /// Texture offsets by property name.
    /// </summary>
    public class Material : Object
    {
        private Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public void SetTextureOffset(string name, Vector2 value)
        {
            offsets[name] = value;
        }

        public Vector2 GetTextureOffset(string name)
        {
            return offsets.GetValueOrDefault(name);
        }
    }

    /// <summary>
    /// Draws its object with a material.
    /// </summary>
    public class Renderer : Component
    {
        public Material material = new Material();
    }

    /// <summary>
    /// Plays a sound; here only whether it is playing.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    /// <summary>
    /// A 2D physics shape.
    /// </summary>
    public class Collider2D : Behaviour
    {
    }
}
