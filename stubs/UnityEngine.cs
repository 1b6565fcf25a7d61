// Stand-in for the Unity engine (namespace UnityEngine): not the engine, only the members that
// src/easy.cs and the game's classes call, plus Time.Pass and Application.levelLoaded, which let the
// example do the engine's part. The frame loop runs at 60 frames a second; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string _name;
        public virtual string name { get { return _name; } set { _name = value; } }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Unlike Unity, which copies the original's components and adds "(Clone)" to the name,
            // this makes a bare object with only the original's name, position and rotation.
            GameObject copy = new GameObject(original.name);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        public static void Destroy(Object obj, float t)
        {
            ((GameObject)obj).destroyTime = Time.time + t;
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> scene = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        internal float destroyTime = float.MaxValue;
        internal bool destroyed;
        public bool activeSelf { get; private set; }
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            c.Send("Awake");
            c.Send("OnEnable");
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value)
        {
            // Unlike Unity, no OnEnable or OnDisable is sent; with no parents, activeSelf alone
            // decides whether the object takes part in frames, raycasts and Camera.main.
            activeSelf = value;
        }

        internal void Remove()
        {
            destroyed = true;
            scene.Remove(this);
            foreach (Component c in components) { c.Send("OnDisable"); c.Send("OnDestroy"); }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        // Unity messages are found by name, private ones too.
        internal object Send(string message)
        {
            MethodInfo m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            return m == null ? null : m.Invoke(this, null);
        }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        class Repeat { public string method; public float next; public float rate; }
        List<IEnumerator> routines = new List<IEnumerator>();
        Dictionary<IEnumerator, float> waits = new Dictionary<IEnumerator, float>();
        List<Repeat> repeats = new List<Repeat>();
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            routines.Add(routine);
            Step(routine);
        }

        public void StartCoroutine(string methodName)
        {
            StartCoroutine((IEnumerator)Send(methodName));
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            repeats.Add(new Repeat { method = methodName, next = Time.time + time, rate = repeatRate });
        }

        public void CancelInvoke(string methodName)
        {
            repeats.RemoveAll(r => r.method == methodName);
        }

        void Step(IEnumerator routine)
        {
            if (!routine.MoveNext()) { routines.Remove(routine); return; }
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            waits[routine] = Time.time + (wait == null ? 0.001f : wait.seconds - 0.0001f);
        }

        internal void Resume()
        {
            foreach (IEnumerator routine in routines.ToArray())
                if (routines.Contains(routine) && Time.time >= waits[routine]) Step(routine);
            foreach (Repeat r in repeats.ToArray())
                for (; repeats.Contains(r) && Time.time >= r.next - 0.0001f; r.next += r.rate) Send(r.method);
        }
    }

    public class WaitForSeconds
    {
        public float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        static int frameCount;
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }

        // The engine's frame loop: lets the given time pass at 60 frames a second, calling frame
        // (the device's input) at the end of each frame.
        public static void Pass(float seconds, Action frame = null)
        {
            for (int n = (int)Math.Round(seconds * 60); n > 0; n--)
            {
                frameCount++;
                time = frameCount / 60f;
                deltaTime = 1 / 60f;
                MonoBehaviour[] all = GameObject.scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
                foreach (MonoBehaviour b in all.Where(b => !b.started && !b.gameObject.destroyed))
                {
                    b.started = true;
                    IEnumerator routine = b.Send("Start") as IEnumerator;
                    if (routine != null) b.StartCoroutine(routine);
                }
                foreach (MonoBehaviour b in all) if (!b.gameObject.destroyed) b.Send("Update");
                foreach (MonoBehaviour b in all) if (!b.gameObject.destroyed) b.Resume();
                foreach (MonoBehaviour b in all) if (!b.gameObject.destroyed) b.Send("LateUpdate");
                foreach (GameObject g in GameObject.scene.Where(g => g.destroyTime <= time).ToArray()) g.Remove();
                if (frame != null) frame();
            }
        }
    }

    public static class Application
    {
        public static string loadedLevelName { get; private set; }
        // Stands for the level's scene file: builds the scene of the level of that name.
        public static Action<string> levelLoaded;

        public static void LoadLevel(string name)
        {
            foreach (GameObject g in GameObject.scene.ToArray()) g.Remove();
            loadedLevelName = name;
            Debug.Log("Loaded level " + name);
            if (levelLoaded != null) levelLoaded(name);
        }
    }

    public static class Screen
    {
        public static int width;
        public static int height;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Mathf
    {
        public static int Clamp(int value, int min, int max) { return Math.Min(Math.Max(value, min), max); }
        public static float Clamp(float value, float min, float max) { return Math.Min(Math.Max(value, min), max); }
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static int Range(int min, int max) { return random.Next(min, max); }
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
    }

    public struct Vector2
    {
        public float x, y;
        public static Vector2 zero { get { return new Vector2(0, 0); } }
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
        public Vector3 normalized { get { float m = magnitude; return m > 0 ? this * (1 / m) : this; } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp(t, 0f, 1f); }
        internal static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        // The rotation whose forward (z) axis points along forward, with up as near Vector3.up as it can be.
        public static Quaternion LookRotation(Vector3 forward)
        {
            Vector3 f = forward.normalized, r = Vector3.Cross(Vector3.up, f).normalized, u = Vector3.Cross(f, r);
            float trace = r.x + u.y + f.z, s;
            if (trace > 0) { s = (float)Math.Sqrt(trace + 1) * 2; return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4); }
            if (r.x > u.y && r.x > f.z) { s = (float)Math.Sqrt(1 + r.x - u.y - f.z) * 2; return new Quaternion(s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s); }
            if (u.y > f.z) { s = (float)Math.Sqrt(1 + u.y - r.x - f.z) * 2; return new Quaternion((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s); }
            s = (float)Math.Sqrt(1 + f.z - r.x - u.y) * 2;
            return new Quaternion((f.x + r.z) / s, (f.y + u.z) / s, s / 4, (r.y - u.x) / s);
        }

        public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
        {
            t = Mathf.Clamp(t, 0f, 1f);
            float sign = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -1 : 1;
            Quaternion q = new Quaternion(a.x + (sign * b.x - a.x) * t, a.y + (sign * b.y - a.y) * t, a.z + (sign * b.z - a.z) * t, a.w + (sign * b.w - a.w) * t);
            float m = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Vector3 axis = new Vector3(q.x, q.y, q.z), t = Vector3.Cross(axis, v) * 2;
            return v + t * q.w + Vector3.Cross(axis, t);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            // Unity returns the first enabled camera tagged MainCamera; here it is the first
            // camera on any active object, in the order objects were made.
            get { return GameObject.scene.Where(g => g.activeSelf).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
        }

        // A ray from the camera through the screen point: 60 degree vertical field of view, the screen's aspect.
        public Ray ScreenPointToRay(Vector3 position)
        {
            float tan = (float)Math.Tan(Math.PI / 6), aspect = (float)Screen.width / Screen.height;
            Vector3 dir = new Vector3((2 * position.x / Screen.width - 1) * tan * aspect, (2 * position.y / Screen.height - 1) * tan, 1);
            // Unity's ray starts on the near clip plane and uses the camera's own field of view;
            // here it starts at the camera's position with a fixed 60 degrees.
            return new Ray { origin = transform.position, direction = (transform.rotation * dir).normalized };
        }
    }

    public struct Bounds
    {
        public Vector3 min, max;
    }

    public class Collider : Component { }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        public Bounds bounds
        {
            get { Vector3 c = transform.position, h = size * 0.5f; return new Bounds { min = c - h, max = c + h }; }
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
    }

    public static class Physics
    {
        // The nearest box collider on an active object that the ray meets within maxDistance.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float nearest = maxDistance;
            // Unlike Unity, only BoxColliders are tested, as world-aligned boxes that ignore
            // rotation, and layers play no part.
            foreach (BoxCollider box in GameObject.scene.Where(g => g.activeSelf).Select(g => g.GetComponent<BoxCollider>()).Where(b => b != null))
            {
                Bounds b = box.bounds;
                float enter = 0, exit = maxDistance;
                float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
                float[] lo = { b.min.x, b.min.y, b.min.z }, hi = { b.max.x, b.max.y, b.max.z };
                for (int i = 0; i < 3; i++)
                {
                    float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    exit = Math.Min(exit, Math.Max(t1, t2));
                }
                if (enter <= exit && enter < nearest)
                {
                    nearest = enter;
                    hitInfo = new RaycastHit { collider = box, point = ray.origin + ray.direction * enter };
                }
            }
            return hitInfo.collider != null;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        /// <summary>
        /// Unity's default force mode scales by mass and the physics step; here the force goes
        /// straight into velocity, so ShootForce 100 along z gives velocity z 100.
        /// </summary>
        public void AddForce(Vector3 force) { velocity = velocity + force; }
    }

    // A blank placeholder for the game's sounds: a length and no samples.
    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        float playEnd;
        public bool isPlaying { get { return Time.time < playEnd; } }
        public void Play() { playEnd = Time.time + (clip == null ? 0 : clip.length); }
    }

    public class Animator : Behaviour
    {
        public string state;
        public void Play(string stateName) { state = stateName; }
    }

    public class NavMeshAgent : Behaviour { }

    public class CharacterController : Collider
    {
        /// <summary>
        /// Unlike Unity, the motion is applied whole, with no collision checks.
        /// </summary>
        public void Move(Vector3 motion) { transform.position = transform.position + motion; }
    }

    // Kept in one plain file in the working folder, a key=value line each, read on first use.
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, int> prefs;

        static Dictionary<string, int> Prefs
        {
            get
            {
                if (prefs == null)
                    prefs = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
                return prefs;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) { int v; return Prefs.TryGetValue(key, out v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { Prefs[key] = value; }
        public static void Save() { File.WriteAllLines(file, Prefs.Select(p => p.Key + "=" + p.Value)); }
    }
}
