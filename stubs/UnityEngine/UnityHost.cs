// A plain stand-in for the Unity engine's host, not the engine: the frame loop that runs the
// behaviours and coroutines, the input that a player would give, and what was drawn, read back.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// One gizmo or GUI label drawn: a cube ("cube"), an icon (its file name) or a label (its text).
    /// </summary>
    public struct Drawn
    {
        public string What;
        public Vector3 Position;
        public Color Color;

        public Drawn(string what, Vector3 position, Color color)
        {
            What = what;
            Position = position;
            Color = color;
        }
    }

    public static class UnityHost
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static string clicked;
        internal static string typed;

        /// <summary>
        /// The shaders the game has loaded, which Shader.Find looks through.
        /// </summary>
        public static readonly List<Shader> Shaders = new List<Shader>();

        /// <summary>
        /// What the last frame's OnGUI or the last DrawGizmos call drew, in order.
        /// </summary>
        public static readonly List<Drawn> Drawn = new List<Drawn>();

        /// <summary>
        /// Runs one frame: Start before a behaviour's first Update, Update on enabled behaviours,
        /// one step of each running coroutine, then OnGUI. Clicks, typing and keys given before
        /// the frame last for that frame only.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            foreach (MonoBehaviour b in Enabled())
                if (!b.started)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            foreach (MonoBehaviour b in Enabled())
                Send(b, "Update");
            foreach (Coroutine c in coroutines.ToArray())
                c.Step();
            Drawn.Clear();
            foreach (MonoBehaviour b in Enabled())
                Send(b, "OnGUI");
            clicked = null;
            typed = null;
            Event.current = new Event();
            Input.wasHeld = Input.held;
        }

        /// <summary>
        /// Draws the gizmos of a selected object, as the editor does, and returns what was drawn.
        /// </summary>
        public static List<Drawn> DrawGizmos(GameObject selected)
        {
            Drawn.Clear();
            Gizmos.color = Color.white;
            foreach (Component component in selected.components.ToArray())
                Send(component, "OnDrawGizmosSelected");
            return Drawn;
        }

        /// <summary>
        /// The player clicks the GUILayout.Button with this text in the next frame.
        /// </summary>
        public static void Click(string buttonText)
        {
            clicked = buttonText;
        }

        /// <summary>
        /// The player types this into the text field in the next frame.
        /// </summary>
        public static void Type(string text)
        {
            typed = text;
        }

        public static void Press(KeyCode key)
        {
            Event.current = new Event { type = EventType.KeyDown, keyCode = key };
        }

        /// <summary>
        /// Holds mouse button 0 down or lets it go, at this position, from the next frame on.
        /// </summary>
        public static void SetMouse(bool held, Vector3 position)
        {
            Input.held = held;
            Input.mousePosition = position;
        }

        public static void SetTouches(params Touch[] touches)
        {
            Input.touches = touches;
        }

        public static Color ShownPixel(Texture2D texture, int x, int y)
        {
            return texture.shown[y * texture.width + x];
        }

        /// <summary>
        /// Destroys every object and coroutine.
        /// </summary>
        public static void Clear()
        {
            Unload(go => true);
        }

        /// <summary>
        /// Loads another level: destroys every object whose root was not kept by
        /// DontDestroyOnLoad, with its coroutines.
        /// </summary>
        public static void LoadLevel()
        {
            Unload(go => !go.transform.root.gameObject.kept);
        }

        private static void Unload(System.Predicate<GameObject> leaving)
        {
            foreach (GameObject go in objects.FindAll(leaving))
            {
                go.destroyed = true;
                foreach (Component component in go.components)
                    component.destroyed = true;
                objects.Remove(go);
            }
            coroutines.RemoveAll(c => c.owner == null);
        }

        internal static void Send(Component target, string message)
        {
            MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new System.Type[0], null);
            if (method != null)
                method.Invoke(target, null);
        }

        private static List<MonoBehaviour> Enabled()
        {
            List<MonoBehaviour> found = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
                foreach (Component component in go.components)
                {
                    MonoBehaviour b = component as MonoBehaviour;
                    if (b != null && b.enabled)
                        found.Add(b);
                }
            return found;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }
}
