// A plain stand-in for the rest of the Unity engine that LanleVan.Framework calls: the
// application and its log, system information, gizmos, immediate-mode GUI, input and the plain
// assets and components. Values that a player or the machine would give are set by UnityHost.
using System;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor,
        OSXPlayer,
        WindowsPlayer,
        OSXWebPlayer,
        WindowsWebPlayer,
        WindowsEditor,
        IPhonePlayer,
        Android,
        LinuxPlayer
    }

    public enum LogType
    {
        Error,
        Warning,
        Log,
        Exception
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        private static LogCallback _logCallback;

        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
        public static bool isEditor { get; set; }
        public static string unityVersion { get { return "stand-in"; } }
        /// <summary>
        /// Unity gives the project or player data folder here; this stub gives the directory the
        /// program runs from.
        /// </summary>
        public static string dataPath { get { return AppDomain.CurrentDomain.BaseDirectory; } }

        /// <summary>
        /// As in Unity, one callback at a time: a new one replaces the last.
        /// </summary>
        public static void RegisterLogCallback(LogCallback handler)
        {
            _logCallback = handler;
        }

        internal static void Log(string condition, string stackTrace, LogType type)
        {
            if (_logCallback != null)
                _logCallback(condition, stackTrace, type);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            // Only the registered log callback receives the message; unlike Unity, this stub
            // writes nothing to a console or log file.
            Application.Log(message.ToString(), Environment.StackTrace, LogType.Log);
        }

        public static void LogWarning(object message)
        {
            Application.Log(message.ToString(), Environment.StackTrace, LogType.Warning);
        }

        public static void LogError(object message)
        {
            Application.Log(message.ToString(), Environment.StackTrace, LogType.Error);
        }

        public static void LogException(Exception exception)
        {
            Application.Log(exception.GetType().Name + ": " + exception.Message, exception.StackTrace, LogType.Exception);
        }
    }

    /// <summary>
    /// What .NET can read of this machine; the stand-in has no graphics device, and .NET Standard
    /// 2.0 cannot read the memory size, so those read as none.
    /// </summary>
    public static class SystemInfo
    {
        public static readonly string operatingSystem = RuntimeInformation.OSDescription;
        public static readonly int systemMemorySize = 0;
        public static readonly int processorCount = Environment.ProcessorCount;
        public static readonly string processorType = RuntimeInformation.ProcessArchitecture.ToString();
        public static readonly int graphicsDeviceVendorID = 0;
        public static readonly int graphicsDeviceID = 0;
        public static readonly string graphicsDeviceVersion = "none";
        public static readonly int graphicsShaderLevel = 0;
        public static readonly int graphicsMemorySize = 0;
    }

    public static class Gizmos
    {
        public static Color color { get; set; }

        public static void DrawCube(Vector3 center, Vector3 size)
        {
            // The size is ignored: only the word "cube", the centre and the colour are recorded,
            // where Unity draws a box of that size.
            UnityHost.Drawn.Add(new Drawn("cube", center, color));
        }

        public static void DrawIcon(Vector3 center, string name)
        {
            UnityHost.Drawn.Add(new Drawn(name, center, color));
        }
    }

    public class GUIStyle
    {
    }

    public class GUIContent
    {
        public string text { get; set; }
    }

    public sealed class GUILayoutOption
    {
    }

    public static class GUI
    {
        public static Color color { get; set; } = Color.white;
    }

    public static class GUILayout
    {
        /// <summary>
        /// The width is ignored and the option has no effect in this stub, unlike Unity, which
        /// sizes the control with it.
        /// </summary>
        public static GUILayoutOption Width(float width)
        {
            return new GUILayoutOption();
        }

        public static GUILayoutOption Height(float height)
        {
            return new GUILayoutOption();
        }

        /// <summary>
        /// True in the frame in which the host clicks the button with this text.
        /// </summary>
        public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options)
        {
            // Style and options are ignored and nothing is recorded as drawn, unlike Unity, which
            // draws the button as well.
            return text == UnityHost.clicked;
        }

        public static void Label(string text)
        {
            UnityHost.Drawn.Add(new Drawn(text, new Vector3(), GUI.color));
        }

        /// <summary>
        /// Returns what the host typed in this frame, else the text as it was.
        /// </summary>
        public static string TextField(string text)
        {
            return UnityHost.typed ?? text;
        }
    }

    public enum EventType
    {
        Repaint,
        KeyDown
    }

    public enum KeyCode
    {
        None,
        Return
    }

    public class Event
    {
        public static Event current { get; internal set; } = new Event();

        public EventType type { get; set; }
        public KeyCode keyCode { get; set; }
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        internal static bool held;
        internal static bool wasHeld;

        public static Touch[] touches { get; internal set; } = new Touch[0];
        public static Vector3 mousePosition { get; internal set; }

        public static bool GetMouseButton(int button)
        {
            return button == 0 && held;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && held && !wasHeld;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && !held && wasHeld;
        }
    }

    public class Texture2D : Object
    {
        private readonly Color[] pixels;
        internal readonly Color[] shown;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
            shown = new Color[width * height];
        }

        public int width { get; private set; }
        public int height { get; private set; }

        public void SetPixel(int x, int y, Color color)
        {
            pixels[y * width + x] = color;
        }

        public Color GetPixel(int x, int y)
        {
            return pixels[y * width + x];
        }

        /// <summary>
        /// Uploads the pixels set so far, which is what is shown (UnityHost.ShownPixel).
        /// </summary>
        public void Apply()
        {
            pixels.CopyTo(shown, 0);
        }
    }

    public class Shader : Object
    {
        public Shader(string name)
        {
            this.name = name;
        }

        public static Shader Find(string name)
        {
            return UnityHost.Shaders.Find(s => s.name == name);
        }
    }

    public class Material : Object
    {
        public Material(Shader shader)
        {
            this.shader = shader;
        }

        public Shader shader { get; set; }
    }

    public class ParticleSystem : Component
    {
        public float emissionRate { get; set; }
        public Color startColor { get; set; }
    }

    /// <summary>
    /// isPlaying is set by the host, as if the source had been played.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public float volume { get; set; } = 1;
        public bool isPlaying { get; set; }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class AudioClip : Object
    {
        public float length { get; set; }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Settable by the host here; in Unity it is read-only and finds the enabled camera tagged
        /// MainCamera.
        /// </summary>
        public static Camera main { get; set; }
    }

    public abstract class PropertyAttribute : Attribute
    {
    }
}
