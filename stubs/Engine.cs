// Stand-in for the game engine (UnityEngine), not the engine: named objects with components and
// children, the scene that the player builds, and one call that plays a frame the way the engine
// calls the scripts. Only what the scripts and the player use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Clones the object with its children and components into the current scene.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = original.Clone();
            copy.transform.position = position;
            Engine.roots.Add(copy);
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public Transform transform;
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<RectTransform>();
        }
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }
        public void SetActive(bool value)
        {
            activeSelf = value;
        }
        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }
        /// <summary>
        /// The object's own components first, then those of its active children.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            return components.Concat(Engine.Walk(transform.children.Select(t => t.gameObject)).SelectMany(g => g.components)).OfType<T>().FirstOrDefault();
        }
        /// <summary>
        /// Active objects in the current scene only.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.Walk(Engine.roots).FirstOrDefault(g => g.name == name);
        }
        internal GameObject Clone()
        {
            GameObject copy = new GameObject(name);
            copy.activeSelf = activeSelf;
            copy.components = components.Select(c => c.CopyTo(copy)).ToList();
            copy.transform = copy.GetComponent<Transform>();
            copy.transform.children = new List<Transform>();
            copy.transform.parent = null;
            foreach (Transform child in transform.children)
            {
                child.gameObject.Clone().transform.SetParent(copy.transform, false);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        bool awoken;
        bool started;

        public Transform transform
        {
            get { return gameObject.transform; }
        }
        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponentInChildren<T>();
        }
        internal Component CopyTo(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            copy.awoken = false;
            copy.started = false;
            return copy;
        }
        /// <summary>
        /// Runs one of the script's engine messages, if it has it; an exception is logged and the
        /// frame goes on, as in the engine.
        /// </summary>
        void Call(string message)
        {
            MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            try
            {
                method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
            catch (Exception ex)
            {
                Debug.LogError(ex);
            }
        }
        internal static void Play(List<Component> active)
        {
            foreach (Component c in active.Where(c => !c.awoken))
            {
                c.awoken = true;
                c.Call("Awake");
            }
            foreach (Component c in active.Where(c => !c.started && c.gameObject.activeInHierarchy))
            {
                c.started = true;
                c.Call("Start");
            }
            foreach (Component c in active.Where(c => c.started && c.gameObject.activeInHierarchy))
            {
                c.Call("Update");
            }
        }
        internal static void Draw(List<Component> active)
        {
            foreach (Component c in active.Where(c => c.started && c.gameObject.activeInHierarchy))
            {
                c.Call("OnGUI");
            }
        }
        internal static void Destroy(List<Component> all)
        {
            foreach (Component c in all.Where(c => c.awoken))
            {
                c.Call("OnDestroy");
            }
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent;
        public List<Transform> children = new List<Transform>();

        public Vector3 forward
        {
            get { return new Vector3(0, 0, 1); }
        }
        /// <summary>
        /// A direct child by name, shown or hidden.
        /// </summary>
        public Transform Find(string name)
        {
            return children.FirstOrDefault(t => t.gameObject.name == name);
        }
        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            if (parent == null)
            {
                Engine.roots.Remove(gameObject);
            }
            else
            {
                parent.children.Remove(this);
            }
            parent = newParent;
            newParent.children.Add(this);
        }
        public void Translate(Vector3 translation)
        {
            position = position + translation;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Vector3 anchoredPosition3D;
    }

    /// <summary>
    /// The scenes that the player registers, the current one's root objects, and the frame.
    /// </summary>
    public static class Engine
    {
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static List<GameObject> roots = new List<GameObject>();
        internal static string next;

        /// <summary>
        /// Leaves the current scene (OnDestroy on what woke) and builds the named one.
        /// </summary>
        public static void Load(string scene)
        {
            Component.Destroy(Walk(roots, true).SelectMany(g => g.components).ToList());
            roots.Clear();
            next = null;
            scenes[scene]();
        }
        /// <summary>
        /// Awake, Start, Update, then OnGUI on the components of active objects; a scene asked for
        /// in the frame is loaded after it.
        /// </summary>
        public static void Frame()
        {
            Component.Play(Active());
            GUI.drawn.Clear();
            Component.Draw(Active());
            Time.realtimeSinceStartup += Time.deltaTime;
            Input.touches.Clear();
            if (next != null)
            {
                Load(next);
            }
        }
        static List<Component> Active()
        {
            return Walk(roots).SelectMany(g => g.components).ToList();
        }
        /// <summary>
        /// The objects and their children, depth first; hidden ones and what is under them are
        /// left out unless all is set.
        /// </summary>
        public static IEnumerable<GameObject> Walk(IEnumerable<GameObject> objects, bool all = false)
        {
            foreach (GameObject g in objects.ToList().Where(g => all || g.activeSelf))
            {
                yield return g;
                foreach (GameObject child in Walk(g.transform.children.Select(t => t.gameObject), all))
                {
                    yield return child;
                }
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The scene is loaded after the current frame.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Engine.next = sceneName;
        }
    }
}
