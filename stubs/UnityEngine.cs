// Stand-in for Unity's UnityEngine (the engine is not here): GameObjects and components kept in memory, so that a host
// can build a scene, send it messages and read it back; the display, resources and player settings as plain statics.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
    }

    public class GameObject : Object
    {
        private readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
        }

        public bool activeSelf { get; private set; } = true;

        /// <summary>
        /// Only the flag changes here; Unity would also call OnEnable or OnDisable on the object's
        /// scripts.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        /// <summary>
        /// Unity runs Awake, and OnEnable, as soon as a component is added to an active object.
        /// This stub runs nothing, so callers send Awake themselves.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // Calls the parameterless method of that name on each component, as Unity does with Awake, Start and Update.
        public void SendMessage(string methodName)
        {
            foreach (var component in components.ToList())
            {
                for (var type = component.GetType(); type != null; type = type.BaseType)
                {
                    var method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                    if (method != null)
                    {
                        method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
                        break;
                    }
                }
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class RectTransform : Component
    {
        public Vector2 sizeDelta { get; set; }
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

    public class Sprite : Object
    {
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public string trigger { get; private set; }
        public string state { get; private set; }

        public void SetBool(string name, bool value) => bools[name] = value;

        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;

        public void SetTrigger(string name) => trigger = name;

        public void CrossFade(string stateName, float normalizedTransitionDuration) => state = stateName;
    }

    // The player's resources are the files under Assets/Resources in the build output.
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object, new()
        {
            var folder = Path.Combine(AppContext.BaseDirectory, "Assets", "Resources", Path.GetDirectoryName(path));
            var file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            return file == null ? null : new T { name = Path.GetFileNameWithoutExtension(file) };
        }
    }

    public static class Application
    {
        private const string VersionKey = "bundleVersion:";

        public static string version => File.ReadLines(Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "ProjectSettings.asset"))
            .Select(line => line.Trim()).First(line => line.StartsWith(VersionKey)).Substring(VersionKey.Length).Trim();

        // Stands in for the system browser.
        public static void OpenURL(string url) => Console.WriteLine(url);
    }

    // The display: its modes and window are what the host gives it.
    public static class Screen
    {
        public static Resolution[] resolutions { get; set; } = new Resolution[0];
        public static int width { get; set; }
        public static int height { get; set; }
        public static Resolution currentResolution { get; set; }
        public static FullScreenMode fullScreenMode { get; set; }

        /// <summary>
        /// The stub applies the change at once and makes currentResolution the window's mode. Unity
        /// applies it when the frame ends, and in windowed mode currentResolution reports the
        /// desktop.
        /// </summary>
        public static void SetResolution(int width, int height, FullScreenMode fullscreenMode, RefreshRate preferredRefreshRate)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreenMode = fullscreenMode;
            currentResolution = new Resolution { width = width, height = height, refreshRateRatio = preferredRefreshRate };
        }
    }

    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
        public RefreshRate refreshRateRatio { get; set; }
        public int refreshRate => (int)Math.Round(refreshRateRatio.value);
    }

    public struct RefreshRate
    {
        public uint numerator;
        public uint denominator;

        public double value => (double)numerator / denominator;
    }

    public enum FullScreenMode
    {
        ExclusiveFullScreen,
        FullScreenWindow,
        MaximizedWindow,
        Windowed
    }

    public static class Mathf
    {
        public static int Abs(int value) => Math.Abs(value);
    }
}
