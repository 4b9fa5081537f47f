// A stand-in for the Unity engine: vectors, rotations, maths, randomness, time, the mouse and the camera.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 zero => new Vector2(0, 0);
        public float magnitude => MathF.Sqrt(x * x + y * y);
        /// <summary>
        /// Only an exactly zero vector gives zero here; Unity's also gives zero for one too small
        /// to normalize.
        /// </summary>
        public Vector2 normalized => magnitude > 0 ? this / magnitude : zero;

        public static float Distance(Vector2 a, Vector2 b) => (a - b).magnitude;
        public static float Dot(Vector2 a, Vector2 b) => a.x * b.x + a.y * b.y;

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public override string ToString() => $"({x:F2}, {y:F2})";
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    /// <summary>A rotation kept as the Euler angles it was made from, in degrees.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion identity => default;
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
    }

    public static class Mathf
    {
        public const float Deg2Rad = MathF.PI / 180f, Rad2Deg = 180f / MathF.PI;
        public static float Max(float a, float b) => MathF.Max(a, b);
        public static float Min(float a, float b) => MathF.Min(a, b);
        public static float Sin(float f) => MathF.Sin(f);
        public static float Cos(float f) => MathF.Cos(f);
        public static float Atan2(float y, float x) => MathF.Atan2(y, x);
    }

    public static class Random
    {
        private static System.Random generator = new System.Random();

        public static void InitState(int seed) => generator = new System.Random(seed);

        /// <summary>
        /// This never returns max, unlike Unity's float Range, which can.
        /// </summary>
        public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);

        public static Vector2 insideUnitCircle
        {
            get
            {
                float angle = Range(0, 2 * MathF.PI), radius = MathF.Sqrt(Range(0, 1));
                return new Vector2(Mathf.Cos(angle), Mathf.Sin(angle)) * radius;
            }
        }
    }

    public static class Time
    {
        /// <summary>
        /// Both are settable from this stub's loop; in Unity both are read-only.
        /// </summary>
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        /// <summary>In pixels; whoever plays the mouse sets it.</summary>
        public static Vector3 mousePosition { get; set; }
    }

    /// <summary>An orthographic camera on a 1920 by 1080 screen; Camera.main is the one tagged "MainCamera".</summary>
    public class Camera : Behaviour
    {
        private const float pixelWidth = 1920, pixelHeight = 1080;
        public float orthographicSize = 5;

        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();

        private float unitsPerPixel => 2 * orthographicSize / pixelHeight;

        /// <summary>
        /// This ignores the camera's rotation, which Unity's conversion applies.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 screen) =>
            transform.position + new Vector3((screen.x - pixelWidth / 2) * unitsPerPixel, (screen.y - pixelHeight / 2) * unitsPerPixel);

        public Vector3 WorldToScreenPoint(Vector3 world) =>
            new Vector3((world.x - transform.position.x) / unitsPerPixel + pixelWidth / 2, (world.y - transform.position.y) / unitsPerPixel + pixelHeight / 2);
    }
}
