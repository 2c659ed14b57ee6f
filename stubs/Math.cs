// A plain stand-in for the Unity engine, not the engine: the vectors, rotations, colours and
// maths that the game's scripts call.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Equality here is exact, field by field, unlike Unity, whose == treats vectors a tiny
    /// distance apart as equal.
    /// </summary>
    public record struct Vector2(float x, float y)
    {
        public static Vector2 right => new Vector2(1, 0);

        public float magnitude => (float)Math.Sqrt(x * x + y * y);

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);

        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);

        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 forward => new Vector3(0, 0, 1);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    /// <summary>
    /// Rotations about the z axis only, the one axis that a 2D game turns about.
    /// </summary>
    public readonly struct Quaternion
    {
        readonly float angle;

        Quaternion(float angle) => this.angle = angle;

        public static Quaternion identity => new Quaternion(0);

        public Vector3 eulerAngles => new Vector3(0, 0, (angle % 360 + 360) % 360);

        /// <summary>
        /// Only the axis's z part is used, so an axis lying in the xy plane gives no turn, unlike
        /// Unity.
        /// </summary>
        public static Quaternion AngleAxis(float angle, Vector3 axis) => new Quaternion(angle * axis.z);

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            float turn = ((b.angle - a.angle) % 360 + 540) % 360 - 180;
            return new Quaternion(a.angle + turn * Mathf.Clamp(t, 0, 1));
        }
    }

    public static class Mathf
    {
        public const float Rad2Deg = (float)(180 / Math.PI);

        public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);

        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
    }

    public readonly record struct Color(float r, float g, float b, float a)
    {
        public static Color green => new Color(0, 1, 0, 1);

        public static Color magenta => new Color(1, 0, 1, 1);
    }
}
