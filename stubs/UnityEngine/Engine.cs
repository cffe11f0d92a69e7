// Stand-in for Unity's player loop and the engine services the game calls: time, input, camera,
// 2D raycasts, sound, sprites, logging, quitting and scene loads. The host (example/) drives it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        // Every object of the loaded scene and of those kept through scene loads.
        public static readonly List<GameObject> objects = new List<GameObject>();
        // Called with a scene's name when the game loads it.
        public static Action<string> buildScene;
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        internal static string sceneToLoad;

        public static void Reset()
        {
            objects.Clear();
            destroyed.Clear();
            sceneToLoad = null;
            Time.timeScale = 1f;
            AudioListener.pause = false;
            Application.quitting = false;
        }

        // One frame: Awake and Start for new behaviours, what the UI does, Update on every behaviour
        // that was active when the frame began, then destroys and a scene load.
        public static void Frame(Action ui = null)
        {
            List<MonoBehaviour> running = objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour behaviour in running.Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Call("Awake");
                behaviour.Call("Start");
            }
            ui?.Invoke();
            foreach (MonoBehaviour behaviour in running)
            {
                behaviour.Call("Update");
            }
            foreach (GameObject gone in destroyed)
            {
                gone.transform.SetParent(null);
                objects.RemoveAll(o => o.transform.IsChildOf(gone.transform));
            }
            destroyed.Clear();
            Input.mouseDown = Input.mouseUp = false;
            Input.keyDown = null;
            if (sceneToLoad != null)
            {
                string name = sceneToLoad;
                sceneToLoad = null;
                objects.RemoveAll(o => !o.transform.root.gameObject.kept);
                buildScene(name);
            }
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float unscaledDeltaTime = 1f / 60;

        public static float deltaTime { get { return unscaledDeltaTime * timeScale; } }
    }

    public enum KeyCode
    {
        Space,
        Escape
    }

    // The host sets these; a press or release lasts one frame.
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseDown;
        public static bool mouseHeld;
        public static bool mouseUp;
        public static KeyCode? keyDown;

        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
        public static bool GetKeyDown(KeyCode key) { return keyDown == key; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        // The host ends after the frame in which this was set.
        public static bool quitting;

        public static void Quit()
        {
            quitting = true;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
    }

    public class Camera : Behaviour
    {
        public float nearClipPlane = 0.3f;

        // The scene's first active camera.
        public static Camera main
        {
            get { return Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
        }

        // The screen is measured in world units from its centre.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return transform.position + position;
        }
    }

    public class Collider2D : Behaviour
    {
        // The box, centred on the object.
        public Vector2 size = new Vector2(1, 1);
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        // The game casts zero-length rays only: the hit is the first active box that holds the origin,
        // on a layer in the mask.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = -1)
        {
            foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy && (layerMask & (1 << o.layer)) != 0))
            {
                Collider2D box = o.GetComponent<Collider2D>();
                Vector3 centre = o.transform.position;
                if (box != null && Math.Abs(origin.x - centre.x) <= box.size.x / 2 && Math.Abs(origin.y - centre.y) <= box.size.y / 2)
                {
                    return new RaycastHit2D { collider = box };
                }
            }
            return new RaycastHit2D();
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;
        public float volume = 1f;

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1, 1, 1, 1);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Loads at the end of the frame: every object not kept goes, and the host builds the scene.
        public static void LoadScene(string sceneName)
        {
            Engine.sceneToLoad = sceneName;
        }
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text = "";

        public void SetText(string sourceText)
        {
            text = sourceText;
        }
    }
}
