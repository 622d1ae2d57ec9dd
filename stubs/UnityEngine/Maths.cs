// A plain stand-in for the Unity engine: vectors, rotations, matrices and rects, on System.Numerics.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z = 0)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        internal Vector3(System.Numerics.Vector3 v) : this(v.X, v.Y, v.Z)
        {
        }

        internal System.Numerics.Vector3 Value => new System.Numerics.Vector3(x, y, z);

        public static Vector3 left => new Vector3(-1, 0);
        public static Vector3 right => new Vector3(1, 0);
        public static Vector3 down => new Vector3(0, -1);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.Value + b.Value);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.Value * d);
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        internal Quaternion(System.Numerics.Quaternion q)
        {
            x = q.X;
            y = q.Y;
            z = q.Z;
            w = q.W;
        }

        internal System.Numerics.Quaternion Value => new System.Numerics.Quaternion(x, y, z, w);

        public static Quaternion identity => new Quaternion(System.Numerics.Quaternion.Identity);
    }

    public struct Matrix4x4
    {
        private System.Numerics.Matrix4x4 _value;

        internal static Matrix4x4 identity => new Matrix4x4 { _value = System.Numerics.Matrix4x4.Identity };

        public static Matrix4x4 TRS(Vector3 position, Quaternion rotation, Vector3 scale)
        {
            var value = System.Numerics.Matrix4x4.CreateScale(scale.Value) * System.Numerics.Matrix4x4.CreateFromQuaternion(rotation.Value) * System.Numerics.Matrix4x4.CreateTranslation(position.Value);
            return new Matrix4x4 { _value = value };
        }

        internal Rect Apply(Rect rect)
        {
            var from = System.Numerics.Vector2.Transform(new System.Numerics.Vector2(rect.x, rect.y), _value);
            var to = System.Numerics.Vector2.Transform(new System.Numerics.Vector2(rect.x + rect.width, rect.y + rect.height), _value);
            return new Rect(from.X, from.Y, to.X - from.X, to.Y - from.Y);
        }
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public Vector2 center => new Vector2(x + width / 2, y + height / 2);

        public bool Contains(Vector3 point)
        {
            return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
        }

        /// <summary>
        /// Gives plain invariant numbers, such as (0, 0, 578, 1024), which the GUI.Drawn lines and
        /// the tests rely on. Unity's own Rect.ToString labels each field, as in (x:0.00, y:0.00,
        /// width:578.00, height:1024.00).
        /// </summary>
        public override string ToString()
        {
            return FormattableString.Invariant($"({x}, {y}, {width}, {height})");
        }
    }
}
