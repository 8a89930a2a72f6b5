// Stand-in for UnityEngine's services that the game's scripts call: Time (the host's clock),
// Debug (printed and kept in Engine.Log), Application.OpenURL (recorded and printed, opens
// nothing), Resources (files under Resources/ next to the program, and the host's prefabs),
// TextAsset, JsonUtility (handed on to System.Text.Json, public fields) and Physics.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get { return (float)Engine.now; } }
        public static float deltaTime { get { return Engine.delta; } }
        public static int frameCount { get { return Engine.frame; } }
        /// <summary>
        /// Reads the same simulated clock as Time.time, unlike Unity, where realtimeSinceStartup
        /// follows real time and ignores the time scale.
        /// </summary>
        public static float realtimeSinceStartup { get { return (float)Engine.now; } }
    }

    public static class Debug
    {
        static void Write(string kind, object message)
        {
            string line = kind + message;
            Engine.Log.Add(line);
            Console.WriteLine(line);
        }

        public static void LogWarning(object message) { Write("Warning: ", message); }
        public static void LogError(object message) { Write("Error: ", message); }
        public static void LogException(Exception exception) { Write("Exception: ", exception.GetType().Name + ": " + exception.Message); }
    }

    public static class Application
    {
        public static void OpenURL(string url)
        {
            Engine.OpenedUrls.Add(url);
            Console.WriteLine("OpenURL: " + url);
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; private set; }
        public override string ToString() { return text; }
    }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(GameObject)) return Engine.LoadPrefab(path) as T;
            // Only a .json file is found, and any type other than GameObject comes back as a
            // TextAsset or null, whereas Unity loads an asset of any kind from a Resources folder.
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            return File.Exists(file) ? new TextAsset(File.ReadAllText(file)) as T : null;
        }
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, options); }

        /// <summary>
        /// System.Text.Json also writes public properties, which Unity's JsonUtility leaves out.
        /// </summary>
        public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), options); }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            using (JsonDocument doc = JsonDocument.Parse(json))
                foreach (JsonProperty p in doc.RootElement.EnumerateObject())
                {
                    FieldInfo f = objectToOverwrite.GetType().GetField(p.Name, BindingFlags.Instance | BindingFlags.Public);
                    if (f != null) f.SetValue(objectToOverwrite, JsonSerializer.Deserialize(p.Value.GetRawText(), f.FieldType, options));
                }
        }
    }

    public class Collider : Component { }

    public static class Physics
    {
        // The colliders here are points: those on a layer of the mask within radius of the segment.
        public static Collider[] OverlapCapsule(Vector3 point0, Vector3 point1, float radius, int layerMask)
        {
            List<Collider> hits = new List<Collider>();
            Vector3 seg = point1 - point0;
            foreach (Collider c in Engine.Alive<Collider>())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                float t = seg.magnitude < 1E-05f ? 0 : Mathf.Clamp01(Vector3.Dot(c.transform.position - point0, seg) / Vector3.Dot(seg, seg));
                if (Vector3.Distance(point0 + seg * t, c.transform.position) <= radius) hits.Add(c);
            }
            return hits.ToArray();
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        /// <summary>The state that Play last asked for and the trigger that was last set.</summary>
        public string state = string.Empty, trigger = string.Empty;

        public void Play(string stateName) { state = stateName; }
        public void SetTrigger(string name) { trigger = name; }
        public void SetInteger(string name, int value) { ints[name] = value; }
        public void SetFloat(string name, float value) { floats[name] = value; }

        public float GetFloat(string name)
        {
            float v;
            return floats.TryGetValue(name, out v) ? v : 0f;
        }
    }

    public class Rigidbody : Component
    {
        public float drag;
        public Vector3 velocity;
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f, remainingDistance;
        public bool pathPending, updatePosition = true, updateRotation = true;

        public bool Warp(Vector3 newPosition)
        {
            // Always succeeds here, whereas Unity's Warp returns false when the position is not
            // near the NavMesh.
            transform.position = newPosition;
            return true;
        }
    }
}

namespace UnityEngine.UI { }
namespace UnityEngine.Animations { }
