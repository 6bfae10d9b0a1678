// Stand-in for the Unity engine, the host of the game: it is not rebuilt. It has only the members that the
// game, its start and its tests call, and the host's part: the frame, the gamepad and scene loading.
// No physics, rendering, quaternion maths or serialisation.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    // The host's part: every object in play, one frame over them, and clearing the scene.
    public static class Host
    {
        public static List<GameObject> objects = new List<GameObject>();
        static List<GameObject> destroyed = new List<GameObject>();

        public static void Clear()
        {
            objects.Clear();
            destroyed.Clear();
            Input.axes.Clear();
            SceneManagement.SceneManager.scenes.Clear();
            SceneManagement.SceneManager.loaded.Clear();
        }

        public static void Frame()
        {
            var behaviours = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var b in behaviours.Where(b => !b.started && Live(b)))
            {
                b.started = true;
                Call(b, "Start");
            }
            // Unity runs FixedUpdate on its own fixed timestep, zero or more times per frame; this
            // stub calls it exactly once per frame, just before Update.
            foreach (var message in new[] { "FixedUpdate", "Update" })
            {
                foreach (var b in behaviours.Where(b => b.started && Live(b)))
                    Call(b, message);
            }
            while (destroyed.Count > 0)
            {
                var go = destroyed[0];
                destroyed.RemoveAt(0);
                if (!objects.Contains(go))
                    continue;
                go.transform.parent = null;
                Remove(go);
            }
        }

        static void Remove(GameObject go)
        {
            objects.Remove(go);
            foreach (var c in go.components)
                Call(c, "OnDestroy");
            foreach (var child in go.transform.children)
                Remove(child.gameObject);
        }

        static bool Live(Behaviour b)
        {
            return b.enabled && b.gameObject.activeInHierarchy && objects.Contains(b.gameObject);
        }

        internal static void Destroy(GameObject go)
        {
            destroyed.Add(go);
        }

        // A message is a method found by name, private or declared by a base class; what it throws is logged, as Unity does.
        internal static void Call(object target, string method)
        {
            for (var t = target.GetType(); t != null; t = t.BaseType)
            {
                var m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m == null)
                    continue;
                try
                {
                    m.Invoke(target, null);
                }
                catch (TargetInvocationException e)
                {
                    Debug.Log(e.InnerException);
                }
                return;
            }
        }
    }

    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original)
        {
            return Instantiate(original, null);
        }

        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            var copy = original.Copy(parent);
            copy.name = original.name + "(Clone)";
            // Unity's Instantiate keeps the original's active state, so an inactive template gives
            // an inactive clone; this stub always activates the clone.
            copy.SetActive(true);
            return copy;
        }

        public static void Destroy(GameObject obj)
        {
            Host.Destroy(obj);
        }

        public static void DestroyObject(GameObject obj)
        {
            Host.Destroy(obj);
        }

        public static T FindObjectOfType<T>() where T : Component
        {
            return Host.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform;
        public List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        // A copy with its components' public field values and its children.
        internal GameObject Copy(Transform parent)
        {
            var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            copy.transform.parent = parent;
            foreach (var c in components)
            {
                var n = c is Transform ? copy.transform : copy.AddComponent(c.GetType());
                // Unity clones through serialization, which also takes private serialized fields,
                // gives the clone its own serialized lists and arrays, and points references
                // within the copied hierarchy at the copies; this stub copies public instance
                // fields alone, as shared references.
                foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                    f.SetValue(n, f.GetValue(c));
            }
            foreach (var child in transform.children)
                child.gameObject.Copy(copy.transform);
            return copy;
        }

        public static GameObject Find(string name)
        {
            // Unity's Find also takes a path of names split by slashes; this stub matches the
            // whole name only.
            return Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // Unity throws for a tag that is not defined in the project; this stub returns an
            // empty array.
            return Host.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }

        public void SendMessage(string methodName)
        {
            // Unity's SendMessage logs an error when no component has the method; this stub does
            // nothing then.
            foreach (var c in components.ToArray())
                Host.Call(c, methodName);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    // Position is the parent's position plus localPosition; rotation and scale do not pass to children.
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localEulerAngles;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                var world = position;
                if (parentTransform != null)
                    parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null)
                    value.children.Add(this);
                position = world;
            }
        }

        // The game turns about z alone, so the angles add up along the parents
        public Vector3 eulerAngles
        {
            get { return parentTransform == null ? localEulerAngles : Wrap(parentTransform.eulerAngles + localEulerAngles); }
            set { localEulerAngles = parentTransform == null ? value : Wrap(value - parentTransform.eulerAngles); }
        }

        public Quaternion rotation
        {
            get { return new Quaternion { eulerAngles = eulerAngles }; }
            set { eulerAngles = value.eulerAngles; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void Rotate(Vector3 euler)
        {
            localEulerAngles = Wrap(localEulerAngles + euler);
        }

        static Vector3 Wrap(Vector3 e)
        {
            return new Vector3((e.x % 360 + 360) % 360, (e.y % 360 + 360) % 360, (e.z % 360 + 360) % 360);
        }
    }

    public class Camera : Behaviour
    {
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public bool flipX;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class Mesh : Object
    {
        public Vector3[] vertices;
        public int[] triangles;
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public class MeshCollider : Component
    {
        public Mesh sharedMesh;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        public void AddForce(Vector2 force)
        {
            // Unity's AddForce in its default mode scales by mass and the timestep, and its
            // physics moves the body by its velocity and applies gravity; this stub adds the force
            // straight to velocity, and nothing here moves the transform by it.
            velocity = new Vector2(velocity.x + force.x, velocity.y + force.y);
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public static Vector3 zero = new Vector3(0, 0, 0);

        public Vector3(float x, float y, float z = 0)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float magnitude
        {
            get { return (float)Math.Sqrt(x * x + y * y + z * z); }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public override string ToString()
        {
            return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public void SetEulerAngles(Vector3 euler)
        {
            eulerAngles = euler;
        }
    }

    public static class Mathf
    {
        public const float PI = (float)Math.PI;

        public static float Abs(float f)
        {
            return Math.Abs(f);
        }

        public static float Round(float f)
        {
            return (float)Math.Round(f);
        }

        public static float Clamp(float value, float min, float max)
        {
            return Math.Clamp(value, min, max);
        }

        public static float Sin(float f)
        {
            return (float)Math.Sin(f);
        }

        public static float Cos(float f)
        {
            return (float)Math.Cos(f);
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static float value
        {
            get { return (float)random.NextDouble(); }
        }

        public static float Range(float min, float max)
        {
            return min + (max - min) * value;
        }

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    // The gamepad: the host sets each axis or button by name; a button is down while its value is not 0.
    public static class Input
    {
        public static Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxis(string axisName)
        {
            float value;
            // Unity throws for an axis that is not set up in its input settings; this stub returns
            // 0.
            axes.TryGetValue(axisName, out value);
            return value;
        }

        public static bool GetButton(string buttonName)
        {
            return GetAxis(buttonName) != 0;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    // The host registers how each scene that it has is built; a scene that it has not is logged and recorded as loaded.
    public static class SceneManager
    {
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static List<string> loaded = new List<string>();

        /// <summary>
        /// Unity finishes loading in the next frame and, in Single mode, unloads the current
        /// scenes; this stub ignores the mode and builds the scene at once, leaving every existing
        /// object in place.
        /// </summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            loaded.Add(sceneName);
            if (scenes.ContainsKey(sceneName))
                scenes[sceneName]();
            else
                Debug.Log("Scene " + sceneName + " is not in this build");
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }
}
