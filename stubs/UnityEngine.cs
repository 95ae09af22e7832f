// Stand-in for the Unity engine (UnityEngine): only the members that src/ and the example call.
// It keeps a scene of GameObjects and runs the engine's message loop (EngineLoop) when the host,
// the example or a test, lets time pass. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Takes the object and its children out of the scene.
        public static void Destroy(GameObject obj)
        {
            // The object leaves the scene at once, and its behaviours get no OnDisable or
            // OnDestroy. Unity waits until the end of the frame to destroy it and sends both
            // messages.
            obj.transform.Detach();
        }

        public static T FindObjectOfType<T>() where T : Component
        {
            return GameObject.Active().Select(go => go.GetComponent<T>()).FirstOrDefault(c => c != null);
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> roots = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        public Transform transform;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            roots.Add(this);
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null ? roots.Contains(this) : transform.parent.gameObject.activeInHierarchy); }
        }

        // The first active object whose name, and the names of its parents above it, end the path.
        public static GameObject Find(string path)
        {
            string[] names = path.Split('/');
            foreach (GameObject go in Active())
            {
                Transform t = go.transform;
                int i = names.Length - 1;
                while (i >= 0 && t != null && t.gameObject.name == names[i])
                {
                    t = t.parent;
                    i--;
                }
                if (i < 0)
                {
                    return go;
                }
            }
            return null;
        }

        internal static List<GameObject> Active()
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject root in roots)
            {
                root.AddActive(list);
            }
            return list;
        }

        void AddActive(List<GameObject> list)
        {
            if (!activeSelf)
            {
                return;
            }
            list.Add(this);
            foreach (Transform child in transform.children)
            {
                child.gameObject.AddActive(list);
            }
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        // On an active object the new behaviour gets Awake, then OnEnable, at once.
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour && activeInHierarchy)
            {
                behaviour.Wake();
            }
            return component;
        }

        // An object that becomes active sends Awake (the first time) and OnEnable to the
        // behaviours of its active part.
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            // Turning an object off returns here without sending OnDisable to its behaviours,
            // which Unity would send.
            if (was || !activeInHierarchy)
            {
                return;
            }
            List<GameObject> woken = new List<GameObject>();
            AddActive(woken);
            foreach (MonoBehaviour behaviour in woken.SelectMany(go => go.components).OfType<MonoBehaviour>().ToList())
            {
                behaviour.Wake();
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain field, so setting it sends no OnEnable or OnDisable. In Unity, enabled
        /// is a property that sends them.
        /// </summary>
        public bool enabled = true;
    }

    // Positions are kept as they are set: a parent that moves does not move its children.
    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 position;
        public Vector3 eulerAngles;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Detach();
                parentTransform = value;
                if (value == null)
                {
                    GameObject.roots.Add(gameObject);
                }
                else
                {
                    value.children.Add(this);
                }
            }
        }

        internal void Detach()
        {
            if (parentTransform == null)
            {
                GameObject.roots.Remove(gameObject);
            }
            else
            {
                parentTransform.children.Remove(this);
            }
            parentTransform = null;
        }

        // A child by name, or by a path such as "a/b"; inactive ones are found too.
        public Transform Find(string path)
        {
            Transform found = this;
            foreach (string name in path.Split('/'))
            {
                found = found.children.FirstOrDefault(c => c.gameObject.name == name);
                if (found == null)
                {
                    return null;
                }
            }
            return found;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal bool awake;
        internal bool started;

        internal void Wake()
        {
            if (!awake)
            {
                awake = true;
                Send("Awake");
            }
            if (enabled)
            {
                Send("OnEnable");
            }
        }

        internal MethodInfo Method(string name)
        {
            MethodInfo method;
            if (!methods.TryGetValue((GetType(), name), out method))
            {
                method = GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                methods[(GetType(), name)] = method;
            }
            return method;
        }

        // Calls the parameterless method of that name, public or not, if there is one.
        internal object Send(string message)
        {
            MethodInfo method = Method(message);
            // An exception thrown by the message leaves Step and skips the rest of that frame.
            // Unity logs the exception and goes on calling the other behaviours.
            return method == null ? null : method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        public void StartCoroutine(string methodName)
        {
            // The coroutine starts even when its object is inactive. Unity refuses that call and
            // logs an error.
            Routine routine = new Routine { owner = this, name = methodName, body = (IEnumerator)Send(methodName) };
            EngineLoop.routines.Add(routine);
            routine.Resume();
        }

        public void StopCoroutine(string methodName)
        {
            foreach (Routine routine in EngineLoop.routines.Where(r => r.owner == this && r.name == methodName))
            {
                routine.stopped = true;
            }
        }

        public void Invoke(string methodName, float time)
        {
            EngineLoop.invokes.Add(new Routine { owner = this, name = methodName, at = EngineLoop.now + EngineLoop.Ms(time) });
        }
    }

    class Routine
    {
        public MonoBehaviour owner;
        public string name;
        public IEnumerator body;
        public long at;
        public bool stopped;

        public void Resume()
        {
            if (!body.MoveNext())
            {
                stopped = true;
                return;
            }
            WaitForSeconds wait = body.Current as WaitForSeconds;
            at = EngineLoop.now + (wait == null ? 0 : EngineLoop.Ms(wait.seconds));
        }
    }

    // The engine's message loop, driven by the host. Each step is one frame of 20 ms: Start
    // for the behaviours that have not had it, then FixedUpdate, Update, the coroutines
    // whose wait is over and the Invokes that are due.
    public static class EngineLoop
    {
        internal static long now;
        internal static List<Routine> routines = new List<Routine>();
        internal static List<Routine> invokes = new List<Routine>();

        internal static long Ms(float seconds)
        {
            return (long)Math.Round(seconds * 1000.0);
        }

        public static void NewScene()
        {
            GameObject.roots.Clear();
            routines.Clear();
            invokes.Clear();
            now = 0;
        }

        public static void Run(float seconds)
        {
            for (long end = now + Ms(seconds); now < end;)
            {
                Step();
            }
        }

        public static void Step()
        {
            now += 20;
            List<MonoBehaviour> live = GameObject.Active().SelectMany(go => go.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
            foreach (MonoBehaviour behaviour in live.Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }
            foreach (MonoBehaviour behaviour in live)
            {
                behaviour.Send("FixedUpdate");
            }
            foreach (MonoBehaviour behaviour in live)
            {
                behaviour.Send("Update");
            }
            // A coroutine ends with its object; one that stopped itself is not resumed.
            foreach (Routine routine in routines.ToList())
            {
                if (!routine.owner.gameObject.activeInHierarchy)
                {
                    routine.stopped = true;
                }
                else if (!routine.stopped && routine.at <= now)
                {
                    routine.Resume();
                }
            }
            routines.RemoveAll(r => r.stopped);
            foreach (Routine due in invokes.Where(i => i.at <= now).ToList())
            {
                invokes.Remove(due);
                if (due.owner.Method(due.name) == null)
                {
                    Debug.LogError("Invoke: " + due.owner.GetType().Name + "." + due.name + " does not exist");
                }
                else if (due.owner.gameObject.activeInHierarchy)
                {
                    due.owner.Send(due.name);
                }
            }
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2})", x, y, z);
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public override string ToString()
        {
            // This gives hex text, so red with full alpha prints #FF0000FF. Unity's Color prints
            // RGBA(1.000, 0.000, 0.000, 1.000).
            return "#" + string.Concat(new[] { r, g, b, a }.Select(c => ((int)Math.Round(c * 255)).ToString("X2")));
        }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    // The audio device: it prints the clip that it plays.
    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
            // A null clip, which Resources.Load gives for a missing file, throws a
            // NullReferenceException here. Unity only logs an error for it.
            Debug.Log("audio: " + clip.name);
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }

    // One world unit a screen pixel, with the screen's centre on the camera.
    public class Camera : Behaviour
    {
        public static Camera main
        {
            // This returns any camera on an active object, even a disabled one. Unity's
            // Camera.main returns only an enabled camera tagged MainCamera.
            get { return FindObjectOfType<Camera>(); }
        }

        public Vector3 ScreenToWorldPoint(Vector3 point)
        {
            Vector3 at = transform.position;
            return new Vector3(at.x + point.x - Screen.width / 2f, at.y + point.y - Screen.height / 2f, at.z + point.z);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class HideInInspector : Attribute
    {
    }

    // Set by the host, as the device would.
    public static class Screen
    {
        public static int width;
        public static int height;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    // Finds the asset under Resources/ beside the program, whatever its file type; null when
    // there is none. The asset's name is its path.
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object, new()
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            if (!Directory.Exists(folder) || Directory.GetFiles(folder, Path.GetFileName(path) + ".*").Length == 0)
            {
                return null;
            }
            return new T { name = path };
        }
    }

    // Kept as key=value lines in PlayerPrefs.txt in the working directory, read and written
    // on each call, so that a second start sees what the first saved.
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";

        static Dictionary<string, string> Read()
        {
            Dictionary<string, string> prefs = new Dictionary<string, string>();
            foreach (string line in File.Exists(FileName) ? File.ReadAllLines(FileName) : new string[0])
            {
                int split = line.IndexOf('=');
                if (split > 0)
                {
                    prefs[line.Substring(0, split)] = line.Substring(split + 1);
                }
            }
            return prefs;
        }

        public static string GetString(string key, string defaultValue)
        {
            string value;
            return Read().TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Dictionary<string, string> prefs = Read();
            prefs[key] = value;
            File.WriteAllLines(FileName, prefs.Select(p => p.Key + "=" + p.Value));
        }

        public static int GetInt(string key, int defaultValue)
        {
            // A key saved by SetString with text that is not a number throws here. Unity keeps the
            // type of each key and returns the default in that case.
            return int.Parse(GetString(key, defaultValue.ToString()));
        }

        public static void SetInt(string key, int value)
        {
            SetString(key, value.ToString());
        }
    }
}
