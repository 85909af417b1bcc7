// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.Events,
// UnityEngine.SceneManagement, TMPro): only the members that the project's files call.
// It draws nothing; it records what the engine would do (the scene asked for, a quit)
// so that a run can be read. A host (examples/LauncherHost, the tests) plays the engine's part.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
    }

    public class GameObject : Object
    {
        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value)
        {
            activeSelf = value;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; } = new GameObject();
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class RectTransform : Component
    {
        public Vector2 anchorMax;
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public readonly float min;
        public readonly float max;

        public RangeAttribute(float min, float max)
        {
            this.min = min;
            this.max = max;
        }
    }

    public static class Debug
    {
        public static readonly List<string> Lines = new List<string>();

        public static void Log(object message)
        {
            lock (Lines)
            {
                Lines.Add(message?.ToString());
            }
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        // Set by the host: the folder that Unity would call the player's data folder.
        public static string dataPath { get; set; } = AppContext.BaseDirectory;

        public static bool QuitRequested { get; set; }

        public static void Quit()
        {
            QuitRequested = true;
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void RemoveAllListeners()
        {
            listeners.Clear();
        }

        public void Invoke()
        {
            foreach (var listener in listeners.ToArray())
            {
                listener();
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        public Events.UnityEvent onClick { get; } = new Events.UnityEvent();
    }

    public class Image : MonoBehaviour
    {
        public float fillAmount;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The build index of the last scene asked for, -1 when none was.
        public static int LoadedScene { get; set; } = -1;

        public static void LoadScene(int sceneBuildIndex)
        {
            LoadedScene = sceneBuildIndex;
        }
    }
}

namespace UnityEngine.Networking
{
    // The project's files only import this namespace; one type makes it exist.
    public class UnityWebRequest
    {
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.MonoBehaviour
    {
        public string text;
    }
}
