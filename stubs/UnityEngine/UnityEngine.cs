// Stand-in for the Unity engine, not the engine: only what the game's scripts call. Coroutines run
// through at once, sleeping out each WaitForSeconds; the device is a 1080 x 1920 Android phone at 480 dpi.
using System.Collections;
using System.Reflection;

namespace UnityEngine {

    public enum RuntimePlatform { OSXEditor, Android }

    public class HeaderAttribute : Attribute { public HeaderAttribute (string header) { } }

    public class Sprite { }

    public class Animator {
        public string state;
        public void Play (string stateName) { state = stateName; }
    }

    public class WaitForSeconds {
        public readonly float seconds;
        public WaitForSeconds (float seconds) { this.seconds = seconds; }
    }

    public static class Debug {
        public static void Log (object message) { Console.WriteLine (message); }
    }

    public static class Screen {
        public static int width = 1080, height = 1920;
        public static float dpi = 480;
    }

    public static class Application {
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static int loadedLevel;
        public static Action<int> onLevelLoaded;
        internal static readonly List<MonoBehaviour> scene = new List<MonoBehaviour> ();

        /// <summary>
        /// Tears the scene down and reloads within this call, whereas Unity defers the load until
        /// the end of the frame.
        /// </summary>
        public static void LoadLevel (int index) {
            var destroyed = scene.ToArray ();
            scene.Clear ();
            foreach (var behaviour in destroyed) behaviour.Send ("OnDestroy", null);
            loadedLevel = index;
            Debug.Log ("Loaded level " + index);
            onLevelLoaded?.Invoke (index);
        }
    }

    public class MonoBehaviour {
        public GameObject gameObject { get; internal set; }

        public void StartCoroutine (IEnumerator routine) {
            // Runs the whole coroutine before returning, blocking the thread for each
            // WaitForSeconds, whereas Unity steps it once a frame and returns at the first yield.
            while (routine.MoveNext ())
                if (routine.Current is WaitForSeconds wait) Thread.Sleep ((int) (wait.seconds * 1000));
        }

        internal void Send (string methodName, object value) {
            var method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke (this, method.GetParameters ().Length == 0 ? null : new [] { value });
        }
    }

    public class GameObject {
        public bool activeSelf { get; private set; } = true;
        readonly List<MonoBehaviour> components = new List<MonoBehaviour> ();

        public void SetActive (bool value) { activeSelf = value; }

        public T AddComponent<T> () where T : MonoBehaviour, new () {
            var component = new T { gameObject = this };
            components.Add (component);
            Application.scene.Add (component);
            component.Send ("Awake", null);
            return component;
        }

        public void SendMessage (string methodName, object value = null) {
            foreach (var component in components) component.Send (methodName, value);
        }
    }
}

namespace UnityEngine.UI {

    public class Button { public bool interactable = true; }

    public class Image { public Sprite sprite; }
}
