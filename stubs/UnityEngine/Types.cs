// Stand-in for the Unity engine's value types, components and services (Vector3, Quaternion,
// Color, Time, Debug, Camera, Animator, CanvasGroup, colliders, NavMeshAgent, audio, Resources,
// Application, PlayerPrefs): only the members that the game's scripts and the host call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

        internal System.Numerics.Vector3 ToNumerics() { return new System.Numerics.Vector3(x, y, z); }
        public override string ToString() { return $"({x:0.##}, {y:0.##}, {z:0.##})"; }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var r = System.Numerics.Vector3.Transform(v.ToNumerics(), new System.Numerics.Quaternion(q.x, q.y, q.z, q.w));
            return new Vector3(r.X, r.Y, r.Z);
        }

        public override string ToString() { return $"({x:0.###}, {y:0.###}, {z:0.###}, {w:0.###})"; }
    }

    public struct Color
    {
        public float r, g, b, a;
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Debug
    {
        /// <summary>
        /// Writes to standard output, which the tests capture; Unity writes to its own log instead.
        /// </summary>
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public class Camera : Behaviour
    {
        public static Camera main { get { return GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>(); } }
    }

    public class Animator : Behaviour
    {
        public string currentState;

        /// <summary>
        /// Only records the state name; Unity starts playing that state's animation.
        /// </summary>
        public void Play(string stateName) { currentState = stateName; }
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1;
    }

    public class Collider : Component { }

    public class CapsuleCollider : Collider
    {
        public Vector3 center;
    }

    public class NavMeshAgent : Behaviour
    {
        public float baseOffset;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying;
        // What this source played last, as a listener would hear it.
        public AudioClip lastPlayed;

        /// <summary>
        /// isPlaying is set but never cleared here, while in Unity it turns false once a clip that
        /// doesn't loop ends.
        /// </summary>
        public void Play() { isPlaying = true; PlayOneShot(clip); }

        public void PlayOneShot(AudioClip sound)
        {
            lastPlayed = sound;
            Debug.Log("Sound: " + sound.name + (loop && sound == clip ? " (loop)" : ""));
        }
    }

    public static class Resources
    {
        internal sealed class Prefab : Object
        {
            internal Func<GameObject> build;
        }

        internal static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();

        // The host registers each prefab as the code that builds a fresh copy of it.
        public static void Register(string path, Func<GameObject> build) { prefabs[path] = build; }

        public static Object Load(string path)
        {
            return prefabs.TryGetValue(path, out var build) ? new Prefab { name = path, build = build } : null;
        }
    }

    public static class Application
    {
        internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();

        // Scenes are numbered in the order the host registers them.
        public static void RegisterScene(string name, Action build) { scenes.Add((name, build)); }

        // The scene is loaded at the start of the next frame.
        public static void LoadLevelAsync(string name)
        {
            // Returns nothing, unlike Unity's LoadLevelAsync, which returns an AsyncOperation.
            Engine.pendingLevel = scenes.FindIndex(s => s.name == name);
        }
    }

    public static class PlayerPrefs
    {
        private static Dictionary<string, int> values;

        // UNITY_PLAYERPREFS points the saved file elsewhere, as the tests do.
        private static string FilePath
        {
            get
            {
                return Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS")
                    ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".unity-standin-playerprefs");
            }
        }

        private static Dictionary<string, int> Values
        {
            get
            {
                return values ??= File.Exists(FilePath)
                    ? File.ReadAllLines(FilePath).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
                    : new Dictionary<string, int>();
            }
        }

        public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out int v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void Save() { File.WriteAllLines(FilePath, Values.Select(p => p.Key + "=" + p.Value)); }

        // A new run reads the file again.
        internal static void Forget() { values = null; }
    }
}
