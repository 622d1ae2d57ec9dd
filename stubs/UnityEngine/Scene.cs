// A plain stand-in for the Unity engine: camera, physics, GUI, text, textures and audio, holding plain values.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public bool orthographic;
        public float orthographicSize = 5;

        public static Camera main => Object.FindObjectsOfType(typeof(Camera)).Cast<Camera>().FirstOrDefault(c => c.tag == "MainCamera");

        private float HalfWidth => orthographicSize * Screen.width / Screen.height;

        /// <summary>
        /// Always projects orthographically, whatever orthographic holds, while Unity's perspective
        /// cameras cast rays from the eye through the point.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            var eye = transform.position;
            var x = eye.x + (position.x / Screen.width * 2 - 1) * HalfWidth;
            var y = eye.y + (position.y / Screen.height * 2 - 1) * orthographicSize;
            return new Ray { origin = new Vector3(x, y, eye.z), direction = new Vector3(0, 0, 1) };
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var eye = transform.position;
            var x = ((position.x - eye.x) / HalfWidth + 1) / 2 * Screen.width;
            var y = ((position.y - eye.y) / orthographicSize + 1) / 2 * Screen.height;
            return new Vector3(x, y, position.z - eye.z);
        }
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public class Collider : Component
    {
        /// <summary>
        /// Every collider is an axis-aligned box of this size around the position, ignoring
        /// rotation and scale, unlike Unity's separate collider shapes.
        /// </summary>
        public Vector3 size = new Vector3(1, 1, 1);

        // How far along the ray its box begins, or NaN where the ray misses it.
        internal float Entry(Ray ray)
        {
            var half = size.Value / 2;
            var a = (transform.position.Value - half - ray.origin.Value) / ray.direction.Value;
            var b = (transform.position.Value + half - ray.origin.Value) / ray.direction.Value;
            var near = System.Numerics.Vector3.Min(a, b);
            var far = System.Numerics.Vector3.Max(a, b);
            var entry = System.Math.Max(0, System.Math.Max(near.X, System.Math.Max(near.Y, near.Z)));
            return entry <= System.Math.Min(far.X, System.Math.Min(far.Y, far.Z)) ? entry : float.NaN;
        }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
        {
            hitInfo = new RaycastHit { distance = distance };
            foreach (Collider collider in Object.FindObjectsOfType(typeof(Collider)))
            {
                var entry = collider.Entry(ray);
                if (entry <= hitInfo.distance)
                {
                    hitInfo = new RaycastHit { collider = collider, distance = entry };
                }
            }
            return hitInfo.collider != null;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        /// <summary>
        /// Changes velocity at once, as for mass 1 and a 0.02 s step, while Unity applies the force
        /// during the next physics step, scaled by the body's mass.
        /// </summary>
        public void AddForce(Vector3 force)
        {
            velocity += force * 0.02f;
        }
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
        }
    }

    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Rect pixelInset;

        public bool HitTest(Vector3 screenPosition)
        {
            return pixelInset.Contains(screenPosition);
        }
    }

    public class GUIText : Behaviour
    {
        public string text;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class GUIStyle
    {
    }

    public class GUILayer : Behaviour
    {
    }

    public class AudioSource : Behaviour
    {
        public bool mute;
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public static class GUI
    {
        // What OnGUI drew in this frame, a line each, its rect after the matrix, for the host to show.
        public static readonly List<string> Drawn = new List<string>();

        public static Matrix4x4 matrix = Matrix4x4.identity;

        public static void Label(Rect position, string text)
        {
            Drawn.Add("Label " + matrix.Apply(position) + " " + text);
        }

        public static void DrawTexture(Rect position, Texture image)
        {
            Drawn.Add("DrawTexture " + matrix.Apply(position) + " " + image.name);
        }
    }
}
