// Stand-in for Unity's engine services (time, logging, prefs, levels, resources) and its plain
// components. Nothing here renders, plays sound or simulates physics.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float timeScale = 1f;
        public static int frameCount { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    /// <summary>
    /// Kept in memory for the run.
    /// </summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static int GetInt(string key, int defaultValue = 0)
        {
            return prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        }
        public static void SetFloat(string key, float value) { prefs[key] = value; }
        public static float GetFloat(string key)
        {
            return prefs.TryGetValue(key, out object v) && v is float f ? f : 0f;
        }
        public static bool HasKey(string key) { return prefs.ContainsKey(key); }
        public static void DeleteAll() { prefs.Clear(); }
    }

    /// <summary>
    /// There are no scene files: loading a level unloads the scene and records what was asked for,
    /// so the host can build that level.
    /// </summary>
    public static class Application
    {
        public static string loadedLevelName { get; private set; }
        public static int loadedLevel { get; private set; }

        public static void LoadLevel(string name)
        {
            Host.UnloadScene();
            loadedLevelName = name;
        }
        public static void LoadLevel(int index)
        {
            Host.UnloadScene();
            loadedLevel = index;
        }
        public static void OpenURL(string url) { Console.WriteLine("Open URL: " + url); }
    }

    /// <summary>
    /// Loads from the Resources folder beside the program: a .txt file gives a TextAsset, any other
    /// file a blank placeholder prefab named after it.
    /// </summary>
    public static class Resources
    {
        private static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            if (!loaded.ContainsKey(path))
            {
                string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
                string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
                if (file == null)
                {
                    return null;
                }
                loaded[path] = Path.GetExtension(file) == ".txt"
                    ? new TextAsset { text = File.ReadAllText(file) }
                    : (Object)Host.MakePrefab(new GameObject(Path.GetFileName(path)));
            }
            return loaded[path];
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute { }

    [AttributeUsage(AttributeTargets.Method)]
    public class ContextMenu : Attribute
    {
        public ContextMenu(string itemName) { }
    }

    public class Collider : Behaviour { }
    public class Collision { public Vector3 relativeVelocity; }
    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
    }
    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
    }
    public class Animator : Behaviour { }
    public class MeshRenderer : Component { }
    public class MeshFilter : Component { public Mesh mesh; }
    public class Mesh : Object { }
    public class SkinnedMeshRenderer : Component { public Material material; }
    public class Material : Object { }
    public class Sprite : Object { }
    public class TextAsset : Object { public string text; }
    public class Tree : Component { }
}
