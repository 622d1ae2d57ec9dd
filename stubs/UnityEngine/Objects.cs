// A plain stand-in for the Unity engine: objects, components, the frame loop and the host's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        public static Object Instantiate(Object original)
        {
            // Only a GameObject can be copied here, and its components are shallow copies with no
            // children. Unity's Instantiate also takes components and clones the whole hierarchy.
            return ((GameObject)original).Copy();
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            var active = GameObject.All.Where(o => o.activeInHierarchy);
            var found = type == typeof(GameObject) ? active.ToArray<Object>() : active.SelectMany(o => o.Components).Where(type.IsInstanceOfType).ToArray<Object>();
            var array = Array.CreateInstance(type, found.Length);
            Array.Copy(found, array, found.Length);
            return (Object[])array;
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> All = new List<GameObject>();
        internal readonly List<Component> Components = new List<Component>();

        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            All.Add(this);
        }

        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public Transform transform => (Transform)Components[0];
        public Rigidbody rigidbody => GetComponent<Rigidbody>();

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            Components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            return Components.OfType<T>().FirstOrDefault();
        }

        internal GameObject Copy()
        {
            var copy = new GameObject(name + "(Clone)") { tag = tag, activeSelf = activeSelf };
            copy.Components.Clear();
            copy.Components.AddRange(Components.Select(c => c.CopyTo(copy)));
            copy.transform.parent = null;
            return copy;
        }
    }

    public class Component : Object
    {
        internal bool Started;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public GUITexture guiTexture => GetComponent<GUITexture>();
        public GUIText guiText => GetComponent<GUIText>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public AudioSource audio => GetComponent<AudioSource>();

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }

        internal Component CopyTo(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            copy.Started = false;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(string methodName)
        {
            // Runs the coroutine to its end at once, skipping whatever it yields, while Unity
            // resumes it over later frames, after each WaitForSeconds has passed.
            var routine = (IEnumerator)GetType().GetMethod(methodName).Invoke(this, null);
            while (routine.MoveNext())
            {
            }
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }

        internal void Call(string method)
        {
            for (var type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                var found = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                if (found != null)
                {
                    found.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return;
                }
            }
        }
    }

    public class Transform : Component
    {
        public Transform parent;
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public void Rotate(Vector3 eulerAngles)
        {
            const float radians = MathF.PI / 180;
            rotation = new Quaternion(rotation.Value * System.Numerics.Quaternion.CreateFromYawPitchRoll(eulerAngles.y * radians, eulerAngles.x * radians, eulerAngles.z * radians));
        }

        // Unity's Euler angles in degrees from 0 to 360, read from the rotation.
        public Vector3 eulerAngles
        {
            get
            {
                var q = rotation;
                return new Vector3(Degrees(Math.Asin(Math.Clamp(2.0 * (q.w * q.x - q.y * q.z), -1, 1))), Degrees(Math.Atan2(2.0 * (q.w * q.y + q.x * q.z), 1 - 2.0 * (q.x * q.x + q.y * q.y))), Degrees(Math.Atan2(2.0 * (q.w * q.z + q.x * q.y), 1 - 2.0 * (q.x * q.x + q.z * q.z))));
            }
        }

        public void Translate(float x, float y, float z, Space relativeTo = Space.Self)
        {
            var move = new System.Numerics.Vector3(x, y, z);
            position += new Vector3(relativeTo == Space.World ? move : System.Numerics.Vector3.Transform(move, rotation.Value));
        }

        private static float Degrees(double radians)
        {
            return (float)((radians * 180 / Math.PI + 360) % 360);
        }
    }

    public enum Space
    {
        World,
        Self
    }

    // The host's side of the engine: it runs the frames and gives the input that a device would.
    public static class Engine
    {
        public static void RunFrame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            var behaviours = GameObject.All.Where(o => o.activeInHierarchy).SelectMany(o => o.Components).OfType<MonoBehaviour>().ToList();
            // The enabled field is never checked, so disabled behaviours still get Start, Update
            // and OnGUI, while Unity skips them.
            foreach (var behaviour in behaviours.Where(b => !b.Started && b.gameObject.activeInHierarchy))
            {
                behaviour.Started = true;
                behaviour.Call("Start");
            }
            foreach (var behaviour in behaviours.Where(b => b.Started && b.gameObject.activeInHierarchy))
            {
                behaviour.Call("Update");
            }
            // Bodies move only by their velocity, with no gravity or collisions, while a Unity
            // Rigidbody falls under gravity by default.
            foreach (Rigidbody body in Object.FindObjectsOfType(typeof(Rigidbody)))
            {
                body.transform.position += body.velocity * Time.deltaTime;
            }
            GUI.matrix = Matrix4x4.identity;
            GUI.Drawn.Clear();
            foreach (var behaviour in behaviours.Where(b => b.Started && b.gameObject.activeInHierarchy))
            {
                behaviour.Call("OnGUI");
            }
            Input.Touches = new Touch[0];
            Input.Key = null;
        }

        public static void Touch(float x, float y)
        {
            Input.Touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(x, y) } };
        }

        public static void Press(KeyCode key)
        {
            Input.Key = key;
        }

        public static void Reset()
        {
            GameObject.All.Clear();
            Time.timeScale = 1;
            Input.acceleration = new Vector3();
            Input.gyro.enabled = false;
            AudioListener.pause = false;
            Application.QuitCalled = false;
        }
    }
}
