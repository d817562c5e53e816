// A plain stand-in for the Unity engine, not Unity's code: the members the scripts call, and a frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector3(float x, float y, float z)
{
    public float x = x, y = y, z = z;
    public static Vector3 forward = new(0, 0, 1);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
    public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
    public float this[int i] => i == 0 ? x : i == 1 ? y : z;
    public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
}

public enum SendMessageOptions { DontRequireReceiver }

public class GameObject
{
    public string name;
    public string tag = "Untagged";
    /// <summary>
    /// Unlike Unity, where activeSelf is read-only, this is a plain field, and setting it directly
    /// skips SetActive's log line.
    /// </summary>
    public bool activeSelf = true;
    public List<Component> components = new();
    public Transform transform;

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        components.Add(c);
        return c;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public void SetActive(bool value)
    {
        if (value != activeSelf)
        {
            Debug.Log(name + (value ? " shown" : " hidden"));
        }
        activeSelf = value;
    }

    public override string ToString() => name;
}

public class Component
{
    public GameObject gameObject { get; set; }
    public Transform transform => gameObject.transform;
    public string name => gameObject.name;
    public string tag => gameObject.tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public void SendMessage(string methodName, SendMessageOptions options) => Engine.CallAll(gameObject, methodName);
    public override string ToString() => name;
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    internal bool started;
    public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
}

public class Transform : Component
{
    public Vector3 position;
    public Vector3 eulerAngles;
    public Vector3 forward => TransformDirection(Vector3.forward);

    /// <summary>
    /// Applies only the x and y angles; the z angle is ignored, unlike Unity.
    /// </summary>
    public Vector3 TransformDirection(Vector3 v)
    {
        float r = MathF.PI / 180, cx = MathF.Cos(eulerAngles.x * r), sx = MathF.Sin(eulerAngles.x * r);
        float cy = MathF.Cos(eulerAngles.y * r), sy = MathF.Sin(eulerAngles.y * r);
        v = new Vector3(v.x, v.y * cx - v.z * sx, v.y * sx + v.z * cx);
        return new(v.x * cy + v.z * sy, v.y, v.z * cy - v.x * sy);
    }

    /// <summary>
    /// Angles are just added, never wrapped into 0 to 360 as Unity's eulerAngles are.
    /// </summary>
    public void Rotate(float x, float y, float z) => eulerAngles += new Vector3(x, y, z);

    public void LookAt(Transform target)
    {
        var d = target.position - position;
        float r = 180 / MathF.PI;
        eulerAngles = new Vector3(MathF.Atan2(position.y - target.position.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * r, MathF.Atan2(d.x, d.z) * r, 0);
    }
}

public class Collider : Behaviour
{
    public bool isTrigger;
    public Vector3 size = new(1, 1, 1);
}

public class BoxCollider : Collider
{
}

public class Camera : Component
{
}

public class Animator : Component
{
    string state;

    public void Play(string stateName)
    {
        if (stateName != state)
        {
            Debug.Log(name + " plays " + stateName);
        }
        state = stateName;
    }

    public void Play(string stateName, int layer, float normalizedTime)
    {
        state = null;
        Play(stateName);
    }
}

public class AudioSource : Component
{
    public void Play() => Debug.Log(name + " sounds");
}

public struct RaycastHit
{
    public Transform transform;
    public float distance;
}

public static class Physics
{
    public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
    {
        hit = new RaycastHit { distance = float.MaxValue };
        direction = direction * (1 / direction.magnitude);
        // Only solid colliders count, as boxes that ignore rotation, whereas Unity's default query
        // also hits triggers and uses rotated shapes.
        foreach (var c in Engine.Colliders().Where(c => !c.isTrigger))
        {
            float enter = float.MinValue, exit = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                float low = (c.transform.position[i] - c.size[i] / 2 - origin[i]) / direction[i];
                float high = (c.transform.position[i] + c.size[i] / 2 - origin[i]) / direction[i];
                enter = Math.Max(enter, Math.Min(low, high));
                exit = Math.Min(exit, Math.Max(low, high));
            }
            if (enter > 0 && enter <= exit && enter < hit.distance)
            {
                hit = new RaycastHit { transform = c.transform, distance = enter };
            }
        }
        return hit.transform != null;
    }
}

public static class Input
{
    public static bool GetButtonDown(string buttonName) => Engine.keys.Contains(buttonName);
    /// <summary>
    /// Keys last one frame here, so GetKey is true only on the press frame, unlike a key held in
    /// Unity.
    /// </summary>
    public static bool GetKey(string name) => Engine.keys.Contains(name);
}

public static class Time
{
    /// <summary>
    /// The frame loop and coroutine waits ignore timeScale, unlike Unity, where it scales both.
    /// </summary>
    public static float timeScale = 1;
}

public class WaitForSeconds(float seconds)
{
    public float seconds = seconds;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Application
{
    public static void Quit()
    {
        Debug.Log("Quit");
        Engine.quit = true;
    }
}

// The host's side: the scene's objects, the frame loop and the scenes.
public static class Engine
{
    public const float step = 0.02f;
    public static List<GameObject> objects = new();
    public static HashSet<string> keys = new();
    public static Action[] scenes;
    public static bool quit;
    internal static int? sceneToLoad;
    static int frame;
    static List<(MonoBehaviour owner, IEnumerator routine, float wake)> routines = new();
    static List<(Collider, Collider)> touching = new();

    public static void Load(int scene)
    {
        objects.Clear();
        routines.Clear();
        quit = false;
        frame = 0;
        sceneToLoad = null;
        Debug.Log("Scene " + scene);
        scenes[scene]();
    }

    public static void Step()
    {
        foreach (var b in Live<MonoBehaviour>().Where(b => b.enabled && !b.started))
        {
            b.started = true;
            Call(b, "Start");
        }
        Live<AI.NavMeshAgent>().ForEach(agent => agent.Move(step));
        var now = Colliders().Where(t => t.isTrigger).SelectMany(t => Colliders().Where(c => Touch(t, c)).Select(c => (t, c))).ToList();
        foreach (var (trigger, other) in now.Except(touching))
        {
            // Only the trigger's own object is told, and no Rigidbody is needed, whereas Unity
            // messages both objects and needs a Rigidbody on one.
            CallAll(trigger.gameObject, "OnTriggerEnter", other);
        }
        touching = now;
        foreach (var b in Live<MonoBehaviour>().Where(b => b.enabled && b.gameObject.activeSelf))
        {
            Call(b, "Update");
        }
        foreach (var r in routines.ToList().Where(r => frame * step + 0.001f >= r.wake || !r.owner.gameObject.activeSelf))
        {
            routines.Remove(r);
            if (r.owner.gameObject.activeSelf)
            {
                Resume(r.owner, r.routine);
            }
        }
        keys.Clear();
        frame++;
        if (sceneToLoad != null)
        {
            Load(sceneToLoad.Value);
        }
    }

    internal static void Resume(MonoBehaviour owner, IEnumerator routine)
    {
        if (routine.MoveNext())
        {
            routines.Add((owner, routine, frame * step + ((routine.Current as WaitForSeconds)?.seconds ?? step)));
        }
    }

    internal static void CallAll(GameObject o, string method, params object[] args) => o.components.ToList().ForEach(c => Call(c, method, args));

    static void Call(object target, string method, params object[] args) =>
        target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, args);

    internal static IEnumerable<Collider> Colliders() => Live<Collider>().Where(c => c.enabled);

    static List<T> Live<T>() => objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToList();

    static bool Touch(Collider a, Collider b)
    {
        var d = a.transform.position - b.transform.position;
        return a.gameObject != b.gameObject && Enumerable.Range(0, 3).All(i => Math.Abs(d[i]) < (a.size[i] + b.size[i]) / 2);
    }
}
