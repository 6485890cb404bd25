// Stand-in for the Unity engine's services and components (not Unity itself): time, saved values,
// input, camera, physics bodies, art, sound and Social. What would render, simulate or play keeps
// its state only; PlayOneShot and Social log through Debug.Log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time, deltaTime, fixedDeltaTime = 0.02f, timeScale = 1f;
        public static int frameCount;
    }

    /// <summary>Saved values, in a plain text file of key=value lines named by PLAYERPREFS_FILE.</summary>
    public static class PlayerPrefs
    {
        static string path;
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values()
        {
            var file = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";
            if (file != path)
            {
                path = file;
                values = File.Exists(file)
                    ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
                    : new Dictionary<string, int>();
            }
            return values;
        }

        public static int GetInt(string key, int defaultValue = 0) => Values().TryGetValue(key, out var v) ? v : defaultValue;

        public static void SetInt(string key, int value)
        {
            Values()[key] = value;
            // Unity's SetInt keeps the value in memory until Save or quit; this stub rewrites the
            // whole file on every call.
            Save();
        }

        public static void Save()
        {
            var saved = Values();
            File.WriteAllLines(path, saved.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Input
    {
        public static Vector3 mousePosition;
    }

    /// <summary>One fixed orthographic view: a 1920 x 1080 screen shows 10 world units high, centred on the origin.</summary>
    public class Camera : Behaviour
    {
        const float PixelsPerUnit = 108f;
        public static Camera main => Host.Objects.FirstOrDefault(g => g.tag == "MainCamera" && g.activeInHierarchy)?.GetComponent<Camera>();
        public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3((p.x - 960f) / PixelsPerUnit, (p.y - 540f) / PixelsPerUnit, p.z);
        public Vector3 WorldToViewportPoint(Vector3 p) => new Vector3(p.x * PixelsPerUnit / 1920f + 0.5f, p.y * PixelsPerUnit / 1080f + 0.5f, p.z);
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            Host.QuitRequested = true;
        }
    }

    public static class SystemInfo
    {
        public static bool supportsImageEffects => true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Resources
    {
        /// <summary>
        /// Unity's UnloadUnusedAssets frees unreferenced assets and returns an operation to wait
        /// on; this stub does nothing and returns nothing.
        /// </summary>
        public static void UnloadUnusedAssets() { }
    }

    public class UnityException : Exception { }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        /// <summary>
        /// Unity's RangeAttribute keeps min and max for the Inspector; this stub drops both.
        /// </summary>
        public RangeAttribute(float min, float max) { }
    }

    public interface ICanvasRaycastFilter
    {
        bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
    }

    public class Collider2D : Component { }

    public class Collider : Component { }

    /// <summary>What a contact hands to OnCollisionEnter2D: the other object.</summary>
    public class Collision2D
    {
        public Collision2D(GameObject other) { gameObject = other; }
        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
    }

    public class Collision
    {
        /// <summary>
        /// Unity's Collision.transform is the transform of the object that was hit; here nothing
        /// ever sets it, so it stays null.
        /// </summary>
        public Transform transform { get; }
    }

    public enum RigidbodyType2D { Dynamic, Kinematic, Static }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1f, angularVelocity;
        public RigidbodyType2D bodyType;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = new Color(1f, 1f, 1f, 1f);
        public Vector2 size = new Vector2(1f, 1f);
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        public Rect rect;
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        readonly Color[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = Enumerable.Repeat(new Color(1f, 1f, 1f, 1f), width * height).ToArray();
        }

        public void SetPixel(int x, int y, Color color) => pixels[y * width + x] = color;
        public Color32[] GetPixels32() => pixels.Select(c => (Color32)c).ToArray();

        // Pixel centres lie at (i + 0.5) / size; edges clamp.
        public Color GetPixelBilinear(float u, float v)
        {
            float fx = Mathf.Clamp(u * width - 0.5f, 0f, width - 1), fy = Mathf.Clamp(v * height - 0.5f, 0f, height - 1);
            int x = (int)fx, y = (int)fy, x1 = Math.Min(x + 1, width - 1), y1 = Math.Min(y + 1, height - 1);
            float tx = fx - x, ty = fy - y;
            Color Row(int row) => pixels[row * width + x] * (1f - tx) + pixels[row * width + x1] * tx;
            return Row(y) * (1f - ty) + Row(y1) * ty;
        }
    }

    public class RenderTexture : Texture { }

    public class Material : Object
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public void SetVector(string name, Vector3 value) => values[name] = value;
        public void SetFloat(string name, float value) => values[name] = value;
    }

    public static class Graphics
    {
        /// <summary>
        /// Unity's Blit draws source into dest through the material's shader; this stub leaves dest
        /// as it was.
        /// </summary>
        public static void Blit(RenderTexture source, RenderTexture dest, Material mat) { }
    }

    /// <summary>Remembers its parameters; GetBool reads a bool or a trigger that was set.</summary>
    public class Animator : Behaviour
    {
        Dictionary<string, bool> parameters;
        public void SetBool(string name, bool value) => (parameters ??= new Dictionary<string, bool>())[name] = value;
        /// <summary>
        /// Unity clears a trigger once a transition uses it; here a trigger stays true until
        /// SetBool sets it false.
        /// </summary>
        public void SetTrigger(string name) => SetBool(name, true);
        public bool GetBool(string name) => parameters != null && parameters.TryGetValue(name, out var v) && v;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public bool mute;

        /// <summary>
        /// volumeScale is ignored, where Unity scales the clip's loudness by it.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (!mute) Debug.Log("Sound: " + clip.name);
        }

        public void Stop() { }
    }

    public class CanvasRenderer : Component
    {
        float alpha = 1f;
        public void SetAlpha(float value) => alpha = value;
    }

    public static class RectTransformUtility
    {
        // A screen-space canvas: the rect's position is in screen pixels.
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = screenPoint - (Vector2)rect.position;
            return true;
        }
    }

    /// <summary>A plain sign-in stand-in for Play Games: it accepts the sign-in and logs what is reported.</summary>
    public static class Social
    {
        public static readonly LocalUser localUser = new LocalUser();

        public class LocalUser
        {
            public void Authenticate(Action<bool> callback)
            {
                Debug.Log("Play Games: signed in");
                callback(true);
            }
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Debug.Log("Achievement: " + achievementID + " " + progress);
            callback(true);
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Debug.Log("Score: " + board + " " + score);
            callback(true);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Destroys the scene's objects and builds scene 0 anew; static fields keep their values.</summary>
        public static void LoadScene(int sceneBuildIndex) => Host.LoadScene();
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Component
    {
        public Color color = new Color(1f, 1f, 1f, 1f);
        public RectTransform rectTransform => transform as RectTransform;
        public CanvasRenderer canvasRenderer => GetComponent<CanvasRenderer>() ?? gameObject.AddComponent<CanvasRenderer>();
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Toggle : Component { }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current;
        public GameObject currentSelectedGameObject { get; private set; }
        public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;
        void OnEnable() => current = this;
    }
}
