// Stand-in for the Unity engine: the host side, which is not a Unity type. The host (the example)
// builds scenes through BuildScene, runs frames, makes prefabs, sets the input for the next frame and
// delivers contacts. Scripts' private Start, Update, OnCollisionEnter and OnTriggerEnter are called
// by reflection, as the engine does.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour behaviour, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static readonly List<Object> destroys = new List<Object>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static readonly List<(Vector2 point, bool overUI, int id)> fingers = new List<(Vector2, bool, int)>();
        static Dictionary<string, float> nextAxes = new Dictionary<string, float>();
        static KeyCode? nextKey;
        internal static string sceneName = "";
        internal static string pendingScene;
        internal static double time;

        /// <summary>
        /// Builds the named scene's objects into the scene that has just been emptied.
        /// </summary>
        public static Action<string> BuildScene;

        public static RuntimePlatform Platform = RuntimePlatform.Android;

        public static bool QuitRequested { get; internal set; }

        /// <summary>
        /// The scene's active objects, in creation order.
        /// </summary>
        public static GameObject[] Objects
        {
            get { return objects.FindAll(gameObject => gameObject.activeInHierarchy).ToArray(); }
        }

        /// <summary>
        /// A fresh run: no scene, no saved values, no input.
        /// </summary>
        public static void Reset()
        {
            Clear();
            fingers.Clear();
            nextAxes = new Dictionary<string, float>();
            nextKey = null;
            Input.Begin(fingers, new Dictionary<string, float>(), null);
            PlayerPrefs.values.Clear();
            sceneName = "";
            pendingScene = null;
            Platform = RuntimePlatform.Android;
            QuitRequested = false;
        }

        /// <summary>
        /// Takes an object and its children out of the scene: it is never updated, found or
        /// destroyed by scene code, only copied by Instantiate.
        /// </summary>
        public static GameObject Prefab(GameObject gameObject)
        {
            Remove(gameObject);
            return gameObject;
        }

        /// <summary>
        /// The first active component of the scene whose type has that name.
        /// </summary>
        public static Component FindComponent(string typeName)
        {
            foreach (GameObject gameObject in Objects)
            {
                foreach (Component component in gameObject.components)
                {
                    if (component.GetType().Name == typeName && (!(component is Behaviour behaviour) || behaviour.enabled))
                    {
                        return component;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Puts fingers down for the next frame, replacing those down; they stay until Release. A
        /// finger at the point of one already down is that finger and keeps its id; a new one takes
        /// the lowest id not in use, as on a phone.
        /// </summary>
        public static void Touch(params (Vector2 point, bool overUI)[] points)
        {
            List<(Vector2 point, bool overUI, int id)> down = new List<(Vector2, bool, int)>(fingers);
            int[] ids = new int[points.Length];
            for (int i = 0; i < points.Length; i++)
            {
                int kept = down.FindIndex(finger => finger.point.Equals(points[i].point));
                ids[i] = kept >= 0 ? down[kept].id : -1;
                if (kept >= 0)
                {
                    down.RemoveAt(kept);
                }
            }
            fingers.Clear();
            for (int i = 0; i < points.Length; i++)
            {
                for (int free = 0; ids[i] < 0; free++)
                {
                    if (Array.IndexOf(ids, free) < 0)
                    {
                        ids[i] = free;
                    }
                }
                fingers.Add((points[i].point, points[i].overUI, ids[i]));
            }
        }

        /// <summary>
        /// Moves the first finger; the axes Horizontal and Vertical are dx and dy for the next frame.
        /// </summary>
        public static void Drag(float dx, float dy)
        {
            if (fingers.Count > 0)
            {
                fingers[0] = (new Vector2(fingers[0].point.x + dx, fingers[0].point.y + dy), fingers[0].overUI, fingers[0].id);
            }
            nextAxes["Horizontal"] = dx;
            nextAxes["Vertical"] = dy;
        }

        public static void Release()
        {
            fingers.Clear();
        }

        /// <summary>
        /// A key held down for the next frame.
        /// </summary>
        public static void Key(KeyCode key)
        {
            nextKey = key;
        }

        /// <summary>
        /// A contact between two objects: OnCollisionEnter on both.
        /// </summary>
        public static void Hit(GameObject a, GameObject b)
        {
            Send(a, "OnCollisionEnter", new Collision(b));
            Send(b, "OnCollisionEnter", new Collision(a));
        }

        /// <summary>
        /// A trigger contact between two objects: OnTriggerEnter on both.
        /// </summary>
        public static void Trigger(GameObject a, GameObject b)
        {
            Send(a, "OnTriggerEnter", b.GetComponent<Collider>() ?? new Collider { gameObject = b });
            Send(b, "OnTriggerEnter", a.GetComponent<Collider>() ?? new Collider { gameObject = a });
        }

        /// <summary>
        /// One frame: a pending scene load, Start for behaviours that have not started (all Starts
        /// before any Update), Update for each, Start for those made during Update, due Invokes, then
        /// the frame's Destroys.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            time += deltaTime;
            Time.deltaTime = deltaTime;
            Time.frameCount++;
            Input.Begin(fingers, nextAxes, nextKey);
            nextAxes = new Dictionary<string, float>();
            nextKey = null;
            if (pendingScene != null)
            {
                Load();
            }
            StartAll();
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (started.Contains(behaviour) && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
                {
                    Call(behaviour, "Update");
                }
            }
            StartAll();
            foreach (var call in invokes.ToArray())
            {
                if (call.due <= time + 1e-6)
                {
                    invokes.Remove(call);
                    if (objects.Contains(call.behaviour.gameObject))
                    {
                        Call(call.behaviour, call.method);
                    }
                }
            }
            foreach (Object destroyed in destroys.ToArray())
            {
                if (destroyed is GameObject gameObject && objects.Contains(gameObject))
                {
                    gameObject.transform.parent = null;
                    Remove(gameObject);
                }
                else if (destroyed is Component component && objects.Contains(component.gameObject))
                {
                    component.gameObject.components.Remove(component);
                }
            }
            destroys.Clear();
        }

        static void Load()
        {
            Clear();
            sceneName = pendingScene;
            pendingScene = null;
            BuildScene(sceneName);
        }

        /// <summary>
        /// Empties the scene: its objects, calls waiting and destroys.
        /// </summary>
        static void Clear()
        {
            objects.Clear();
            invokes.Clear();
            destroys.Clear();
            started.Clear();
        }

        static void StartAll()
        {
            List<MonoBehaviour> waiting;
            while ((waiting = Behaviours().FindAll(behaviour => !started.Contains(behaviour))).Count > 0)
            {
                foreach (MonoBehaviour behaviour in waiting)
                {
                    started.Add(behaviour);
                    Call(behaviour, "Start");
                }
            }
        }

        /// <summary>
        /// Enabled behaviours on active objects, in creation order.
        /// </summary>
        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> found = new List<MonoBehaviour>();
            foreach (GameObject gameObject in Objects)
            {
                foreach (Component component in gameObject.components)
                {
                    if (component is MonoBehaviour behaviour && behaviour.enabled)
                    {
                        found.Add(behaviour);
                    }
                }
            }
            return found;
        }

        static void Remove(GameObject gameObject)
        {
            objects.Remove(gameObject);
            foreach (Transform child in gameObject.transform)
            {
                Remove(child.gameObject);
            }
        }

        static void Send(GameObject gameObject, string method, object argument)
        {
            foreach (Component component in gameObject.components.ToArray())
            {
                if (component is MonoBehaviour behaviour)
                {
                    Call(behaviour, method, argument);
                }
            }
        }

        /// <summary>
        /// Calls a script's method by name, private or public; an exception is logged and the frame
        /// goes on, as in the engine.
        /// </summary>
        static void Call(MonoBehaviour behaviour, string method, params object[] arguments)
        {
            MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                info?.Invoke(behaviour, info.GetParameters().Length == 0 ? null : arguments);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine("exception " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
        }
    }
}
