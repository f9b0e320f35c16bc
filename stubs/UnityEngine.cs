// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement and its
// audio), not the engine itself: one scene of plain objects, the calls that the game makes, and
// RunFrame, which the host calls to run one frame. No rendering, physics, input or sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>The first component of type T on an object that is active in the scene.</summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            return GameObject.scene.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components).OfType<T>().FirstOrDefault();
        }
    }

    public class GameObject : Object
    {
        /// <summary>The objects of the loaded scene.</summary>
        internal static List<GameObject> scene = new List<GameObject>();

        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public readonly Transform transform;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { gameObject = this, name = name };
            components.Add(transform);
            scene.Add(this);
        }

        /// <summary>False while this object or any parent is inactive.</summary>
        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>Adds a component; its Awake runs at once on an active object, its Start before the next frame.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this, name = name };
            components.Add(component);
            if (activeInHierarchy)
            {
                SceneManager.Call(component, "Awake");
            }
            SceneManager.starting.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>The first active object with this tag, or null.</summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            return scene.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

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
        /// <summary>Runs routine to its first yield; RunFrame resumes it once its wait is over.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                SceneManager.coroutines.Add(routine);
            }
        }

        public static void print(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }
    }

    public class Animator : Behaviour
    {
    }

    public class BoxCollider2D : Behaviour
    {
    }

    public class Sprite : Object
    {
    }

    /// <summary>Saved integers, kept in memory for the run; a missing key gives 0.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return ints.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        /// <summary>Reachable until the host sets it otherwise.</summary>
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
    }

    /// <summary>A coroutine's wait of that many real seconds.</summary>
    public class WaitForSecondsRealtime
    {
        readonly DateTime until;

        public WaitForSecondsRealtime(float time)
        {
            until = DateTime.UtcNow.AddSeconds(time);
        }

        public bool keepWaiting
        {
            get { return DateTime.UtcNow < until; }
        }
    }

    /// <summary>A sound by name; it holds no data.</summary>
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play()
        {
            Console.WriteLine("[sound] " + clip.name);
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static List<Component> starting = new List<Component>();
        internal static List<IEnumerator> coroutines = new List<IEnumerator>();

        /// <summary>The scene that LoadScene loaded last, for the host to read.</summary>
        public static string loadedScene;

        /// <summary>Ends the scene: its objects and coroutines are dropped.</summary>
        public static void LoadScene(string sceneName)
        {
            GameObject.scene = new List<GameObject>();
            starting = new List<Component>();
            coroutines = new List<IEnumerator>();
            loadedScene = sceneName;
            Console.WriteLine("[scene] " + sceneName + " loaded");
        }

        /// <summary>
        /// Runs one frame: Start on the components added since the last one, then each coroutine
        /// whose wait is over. Returns whether coroutines are still waiting.
        /// </summary>
        public static bool RunFrame()
        {
            List<Component> toStart = starting;
            starting = new List<Component>();
            foreach (Component component in toStart)
            {
                Call(component, "Start");
            }

            foreach (IEnumerator routine in coroutines.ToList())
            {
                WaitForSecondsRealtime wait = routine.Current as WaitForSecondsRealtime;
                if (coroutines.Contains(routine) && (wait == null || !wait.keepWaiting) && !routine.MoveNext())
                {
                    coroutines.Remove(routine);
                }
            }

            return coroutines.Count > 0;
        }

        /// <summary>Calls the component's own message method, such as Awake or Start, where it has one.</summary>
        internal static void Call(Component component, string message)
        {
            component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(component, null);
        }
    }
}
