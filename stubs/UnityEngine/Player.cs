// Stand-in for the Unity engine: the player loop, and the host's side of it (frames, input, scene print).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;

namespace UnityEngine
{
    public static class Player
    {
        private static readonly List<GameObject> scene = new List<GameObject>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<Object> destroyQueue = new List<Object>();
        private static readonly Stopwatch clock = Stopwatch.StartNew();
        private static bool loading;
        internal static bool creatingAsset;
        internal static int frameCount;
        internal static KeyCode keyDown;
        internal static string pendingButton;
        internal static string pendingSelection;
        internal static string pendingText;
        internal static List<string> guiControls = new List<string>();
        private static List<string> lastGui = new List<string>();

        public static bool QuitRequested { get; internal set; }

        // Builds a scene as a scene file would: objects and fields first, then Awake for all.
        public static void LoadScene(Action build)
        {
            loading = true;
            try
            {
                build();
            }
            finally
            {
                loading = false;
            }
            AwakeAll();
        }

        // Builds a prefab-like template that is not part of the scene, as a scene's asset reference.
        public static GameObject BuildAsset(Func<GameObject> build)
        {
            creatingAsset = true;
            try
            {
                return build();
            }
            finally
            {
                creatingAsset = false;
            }
        }

        public static void Frame()
        {
            float now = (float)clock.Elapsed.TotalSeconds;
            Time.deltaTime = frameCount == 0 ? 0.016f : Math.Min(now - Time.time, 0.333f);
            Time.time = now;
            frameCount++;
            foreach (MonoBehaviour behaviour in Live())
            {
                if (!behaviour.started && Runs(behaviour))
                {
                    behaviour.started = true;
                    IEnumerator routine = Send(behaviour, "Start", null) as IEnumerator;
                    if (routine != null)
                    {
                        StartCoroutine(behaviour, routine);
                    }
                }
            }
            foreach (MonoBehaviour behaviour in Live())
            {
                if (behaviour.started && Runs(behaviour))
                {
                    Send(behaviour, "Update", null);
                }
            }
            StepCoroutines(false);
            guiControls = new List<string>();
            // OnGUI is sent once a frame here, whereas Unity sends it several times a frame, once
            // per GUI event such as layout and repaint.
            foreach (MonoBehaviour behaviour in Live())
            {
                if (Runs(behaviour))
                {
                    GUI.enabled = true;
                    GUI.skin = null;
                    Send(behaviour, "OnGUI", null);
                }
            }
            lastGui = guiControls;
            StepCoroutines(true);
            List<Object> pending = destroyQueue.ToList();
            destroyQueue.Clear();
            pending.ForEach(DestroyNow);
            keyDown = KeyCode.None;
        }

        // Runs frames for the given real time, about 60 a second.
        public static void Run(float seconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            do
            {
                long frameStart = watch.ElapsedMilliseconds;
                Frame();
                int rest = 16 - (int)(watch.ElapsedMilliseconds - frameStart);
                if (rest > 0)
                {
                    Thread.Sleep(rest);
                }
            }
            while (watch.Elapsed.TotalSeconds < seconds);
        }

        public static void PressKey(KeyCode key)
        {
            keyDown = key;
            Frame();
        }

        public static string Click(string path)
        {
            GameObject target = Find(path);
            UI.Button button = target == null ? null : target.GetComponent<UI.Button>();
            if (button == null || !target.activeInHierarchy)
            {
                return "no active button at " + path;
            }
            if (!button.interactable)
            {
                return "button " + path + " is not interactable";
            }
            button.onClick.Invoke();
            return null;
        }

        public static string PressGui(string label)
        {
            pendingButton = label;
            return FrameTaking(ref pendingButton, "no enabled IMGUI button " + label);
        }

        public static string SelectGui(string label)
        {
            pendingSelection = label;
            return FrameTaking(ref pendingSelection, "no selection grid entry " + label);
        }

        // Runs one frame for a pending IMGUI input; the input is dropped if no control took it.
        private static string FrameTaking(ref string pending, string missed)
        {
            Frame();
            bool left = pending != null;
            pending = null;
            return left ? missed : null;
        }

        public static void TypeText(string text)
        {
            pendingText = text;
        }

        public static void SetScreen(int width, int height)
        {
            Screen.width = width;
            Screen.height = height;
        }

        public static void Pause(bool paused)
        {
            foreach (MonoBehaviour behaviour in Live())
            {
                Send(behaviour, "OnApplicationPause", paused);
            }
        }

        public static void Quit()
        {
            foreach (MonoBehaviour behaviour in Live())
            {
                Send(behaviour, "OnApplicationQuit", null);
            }
            PlayerPrefs.Save();
            QuitRequested = true;
        }

        public static string Collide(GameObject mover, string targetName)
        {
            GameObject target = scene.FirstOrDefault(g => g.name == targetName && g.activeInHierarchy);
            if (target == null)
            {
                return "no object named " + targetName;
            }
            mover.SendMessage("OnCollisionEnter", new Collision(target));
            return null;
        }

        public static GameObject Find(string path)
        {
            string[] parts = path.Split(new char[] { '/' }, 2);
            GameObject root = scene.FirstOrDefault(g => g.transform.parent == null && g.name == parts[0]);
            if (root == null || parts.Length == 1)
            {
                return root;
            }
            Transform child = root.transform.Find(parts[1]);
            return child == null ? null : child.gameObject;
        }

        public static string Describe()
        {
            StringBuilder text = new StringBuilder("scene:\n");
            foreach (GameObject root in scene.Where(g => g.transform.parent == null).ToList())
            {
                Describe(root, 1, text);
            }
            text.Append("imgui:\n");
            foreach (string control in lastGui)
            {
                text.Append("  ").Append(control).Append('\n');
            }
            return text.ToString();
        }

        private static void Describe(GameObject gameObject, int depth, StringBuilder text)
        {
            if (!gameObject.activeInHierarchy)
            {
                return;
            }
            string[] states = gameObject.components.Select(c => c.StandInState()).Where(s => s != null).ToArray();
            text.Append(new string(' ', depth * 2)).Append(gameObject.name);
            if (states.Length > 0)
            {
                text.Append(" [").Append(string.Join("; ", states)).Append(']');
            }
            text.Append('\n');
            foreach (Transform child in gameObject.transform)
            {
                Describe(child.gameObject, depth + 1, text);
            }
        }

        internal static void Register(GameObject gameObject)
        {
            if (!gameObject.isAsset)
            {
                scene.Add(gameObject);
            }
        }

        internal static void AwakeAll()
        {
            if (loading)
            {
                return;
            }
            foreach (MonoBehaviour behaviour in Live())
            {
                if (!behaviour.awoken && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.awoken = true;
                    Send(behaviour, "Awake", null);
                }
            }
        }

        internal static Object FindObjectOfType(Type type)
        {
            return scene.Where(g => g.activeInHierarchy).Select(g => g.GetComponent(type)).FirstOrDefault(c => c != null);
        }

        private static List<MonoBehaviour> Live()
        {
            return scene.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => !b.destroyed).ToList();
        }

        private static bool Runs(MonoBehaviour behaviour)
        {
            return behaviour.enabled && behaviour.awoken && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy;
        }

        // Calls a message such as Update or OnApplicationPause by name, private ones included.
        internal static object Send(MonoBehaviour behaviour, string message, object argument)
        {
            for (Type type = behaviour.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == (argument == null ? 0 : 1));
                if (method != null)
                {
                    try
                    {
                        return method.Invoke(behaviour, argument == null ? null : new object[] { argument });
                    }
                    catch (TargetInvocationException e)
                    {
                        Debug.LogException(e.InnerException);
                        return null;
                    }
                }
            }
            return null;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine();
            coroutine.owner = owner;
            coroutine.stack.Push(routine);
            coroutines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        private static void StepCoroutines(bool endOfFrame)
        {
            foreach (Coroutine coroutine in coroutines.ToList())
            {
                if (coroutine.done || coroutine.owner.destroyed || !coroutine.owner.gameObject.activeInHierarchy)
                {
                    coroutines.Remove(coroutine);
                }
                else if (endOfFrame == (coroutine.waitFor is WaitForEndOfFrame) && Ready(coroutine))
                {
                    Step(coroutine);
                }
            }
        }

        private static bool Ready(Coroutine coroutine)
        {
            object wait = coroutine.waitFor;
            if (wait is Coroutine)
            {
                return ((Coroutine)wait).done;
            }
            if (wait is WWW)
            {
                return ((WWW)wait).isDone;
            }
            return wait is WaitForEndOfFrame || coroutine.steppedFrame < frameCount;
        }

        private static void Step(Coroutine coroutine)
        {
            coroutine.steppedFrame = frameCount;
            while (coroutine.stack.Count > 0)
            {
                IEnumerator top = coroutine.stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    break;
                }
                if (!moved)
                {
                    coroutine.stack.Pop();
                }
                else if (top.Current is IEnumerator)
                {
                    coroutine.stack.Push((IEnumerator)top.Current);
                }
                else
                {
                    coroutine.waitFor = top.Current;
                    return;
                }
            }
            coroutine.done = true;
        }

        internal static void QueueDestroy(Object obj)
        {
            if (!ReferenceEquals(obj, null) && !destroyQueue.Contains(obj))
            {
                destroyQueue.Add(obj);
            }
        }

        private static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
            {
                return;
            }
            GameObject gameObject = obj as GameObject;
            if (gameObject == null)
            {
                DestroyComponent(obj as Component);
                obj.destroyed = true;
                return;
            }
            foreach (Transform child in gameObject.transform)
            {
                DestroyNow(child.gameObject);
            }
            gameObject.components.ToList().ForEach(DestroyComponent);
            gameObject.transform.parent = null;
            gameObject.destroyed = true;
            scene.Remove(gameObject);
        }

        private static void DestroyComponent(Component component)
        {
            if (component is MonoBehaviour && ((MonoBehaviour)component).awoken)
            {
                Send((MonoBehaviour)component, "OnDestroy", null);
            }
            if (component != null)
            {
                component.destroyed = true;
            }
        }

        // Instantiate: copies the hierarchy with every component's serialized fields, references
        // inside the copied hierarchy pointing to the copies.
        internal static GameObject Clone(GameObject original)
        {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject copy = CopyObjects(original, null, copies);
            foreach (KeyValuePair<Object, Object> pair in copies)
            {
                if (pair.Key is Component)
                {
                    CopyFields(pair.Key, pair.Value, copies);
                }
            }
            AwakeAll();
            return copy;
        }

        private static GameObject CopyObjects(GameObject original, Transform parent, Dictionary<Object, Object> copies)
        {
            GameObject copy = new GameObject(original.name);
            copy.SetActiveSilently(original.activeSelf);
            copy.transform.parent = parent;
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            foreach (Component component in original.components.Where(c => !(c is Transform)))
            {
                copies[component] = copy.AddComponentUnawoken(component.GetType());
            }
            foreach (Transform child in original.transform)
            {
                CopyObjects(child.gameObject, copy.transform, copies);
            }
            return copy;
        }

        /// <summary>
        /// Only Object references, strings, value types and lists are copied, so a field holding a
        /// plain class instance keeps the copy's own initial value, whereas Unity copies
        /// serializable classes. List elements that are plain class instances are shared with the
        /// original.
        /// </summary>
        private static void CopyFields(Object from, Object to, Dictionary<Object, Object> copies)
        {
            for (Type type = from.GetType(); type != typeof(Component); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Public fields marked NonSerialized or readonly are copied here too, whereas
                    // Unity's serializer skips them.
                    if (!field.IsPublic && !field.IsDefined(typeof(SerializeField)))
                    {
                        continue;
                    }
                    object value = field.GetValue(from);
                    if (value is IList)
                    {
                        IList list = (IList)value;
                        IList copied = value is Array ? Array.CreateInstance(field.FieldType.GetElementType(), list.Count) : (IList)Activator.CreateInstance(value.GetType());
                        for (int i = 0; i < list.Count; i++)
                        {
                            if (value is Array)
                            {
                                copied[i] = Remap(list[i], copies);
                            }
                            else
                            {
                                copied.Add(Remap(list[i], copies));
                            }
                        }
                        field.SetValue(to, copied);
                    }
                    else if (value == null || value is Object || value is string || field.FieldType.IsValueType)
                    {
                        field.SetValue(to, Remap(value, copies));
                    }
                }
            }
        }

        private static object Remap(object value, Dictionary<Object, Object> copies)
        {
            Object obj = value as Object;
            return obj != null && copies.ContainsKey(obj) ? copies[obj] : value;
        }
    }
}
