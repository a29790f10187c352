// Stand-in for the Unity engine, which can't run here: what the game's scripts call, and Engine,
// the host's part that starts a scene and plays its frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;
public class Object
{
    public string name;
}

public class Component : Object
{
    public Transform transform => gameObject.transform;
    public GameObject gameObject { get; internal set; }
}

public class MonoBehaviour : Component
{
    internal bool mAwoken;
    internal bool mStarted;
}

public class GameObject : Object
{
    /// <summary>
    /// Unity's GameObject constructor takes no parent or active flag; here they set the transform's
    /// parent and the starting active state.
    /// </summary>
    public GameObject(string name, GameObject parent = null, bool active = true)
    {
        this.name = name;
        mActive = active;
        transform = AddComponent<Transform>();
        transform.parent = parent?.transform;
        Engine.objects.Add(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    /// <summary>
    /// Showing an object enables each behaviour that it brings into the hierarchy.
    /// </summary>
    public void SetActive(bool value)
    {
        if (value == mActive)
        {
            return;
        }
        // Hiding an object calls no OnDisable here, while Unity calls OnDisable on the behaviours
        // it hides.
        mActive = value;
        foreach (MonoBehaviour behaviour in Engine.Components<MonoBehaviour>())
        {
            if (behaviour.gameObject.activeInHierarchy && Engine.IsUnder(behaviour.transform, transform))
            {
                Engine.Enable(behaviour);
            }
        }
    }

    /// <summary>
    /// A message that no component takes is dropped here; Unity's SendMessage by default logs an
    /// error when it has no receiver.
    /// </summary>
    public void SendMessage(string methodName)
    {
        foreach (Component component in components.ToArray())
        {
            Engine.Call(component, methodName);
        }
    }

    public static GameObject Find(string name)
    {
        return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
    }

    public bool activeSelf => mActive;
    public bool activeInHierarchy => mActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
    public Transform transform { get; }

    internal List<Component> components = new();
    private bool mActive;
}

public class Transform : Component
{
    public Vector3 position
    {
        // Position here only adds the parents' offsets; Unity's also applies their rotation and
        // scale.
        get { return parent == null ? localPosition : parent.position + localPosition; }
        set { localPosition = parent == null ? value : value - parent.position; }
    }

    public Vector3 localPosition;
    public Transform parent;
}

public struct Vector3
{
    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

    public static readonly Vector3 zero = new Vector3(0, 0, 0);
    public float x;
    public float y;
    public float z;
}

public static class Time
{
    public static float deltaTime { get; internal set; }
    public static float timeScale = 1;
}

public static class Application
{
    /// <summary>
    /// Quit here only raises quitting; Unity's also closes the player.
    /// </summary>
    public static void Quit()
    {
        quitting?.Invoke();
    }

    public static event Action quitting;
}

public class AudioClip : Object
{
}

public class AudioSource : Component
{
    public void PlayOneShot(AudioClip clip)
    {
        Console.WriteLine("sound: " + clip.name);
    }
}

/// <summary>
/// A bool set true enters the state of its name from the start. A clip lasts one second of game
/// time; its events are sent to this object as the clip passes them.
/// </summary>
public class Animator : Component
{
    public void SetBool(string name, bool value)
    {
        if (value)
        {
            state = name;
            mNormalizedTime = 0;
        }
    }

    public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
    {
        return new AnimatorStateInfo { mName = state, normalizedTime = mNormalizedTime };
    }

    internal void Play(float seconds)
    {
        string clip = state;
        float from = mNormalizedTime;
        mNormalizedTime += seconds;
        foreach ((string state, float time, string method) e in events)
        {
            if (e.state == clip && e.time > from && e.time <= from + seconds)
            {
                gameObject.SendMessage(e.method);
            }
        }
    }

    public string state;
    public List<(string state, float time, string method)> events = new();
    private float mNormalizedTime;
}

public struct AnimatorStateInfo
{
    public bool IsName(string name)
    {
        return name == mName;
    }

    public float normalizedTime;
    internal string mName;
}

public static class Engine
{
    public static void NewScene()
    {
        objects.Clear();
        // Unity keeps Time.timeScale across scene loads; this stub sets it back to 1.
        Time.timeScale = 1;
    }

    /// <summary>
    /// Plays one frame: Awake and OnEnable for what is newly loaded, then Start once and Update for
    /// each active behaviour, then the active animators move on.
    /// </summary>
    public static void Frame(float seconds)
    {
        Time.deltaTime = seconds * Time.timeScale;
        foreach (MonoBehaviour behaviour in Components<MonoBehaviour>())
        {
            if (behaviour.mAwoken == false && behaviour.gameObject.activeInHierarchy)
            {
                Enable(behaviour);
            }
        }
        foreach (MonoBehaviour behaviour in Components<MonoBehaviour>())
        {
            if (behaviour.gameObject.activeInHierarchy)
            {
                if (behaviour.mStarted == false)
                {
                    behaviour.mStarted = true;
                    Call(behaviour, "Start");
                }
                Call(behaviour, "Update");
            }
        }
        foreach (Animator animator in Components<Animator>())
        {
            if (animator.gameObject.activeInHierarchy)
            {
                animator.Play(Time.deltaTime);
            }
        }
    }

    internal static T[] Components<T>()
    {
        return objects.SelectMany(o => o.components).OfType<T>().ToArray();
    }

    internal static bool IsUnder(Transform child, Transform top)
    {
        return child == top || (child.parent != null && IsUnder(child.parent, top));
    }

    internal static void Enable(MonoBehaviour behaviour)
    {
        if (behaviour.mAwoken == false)
        {
            behaviour.mAwoken = true;
            Call(behaviour, "Awake");
        }
        Call(behaviour, "OnEnable");
    }

    internal static void Call(Component component, string methodName)
    {
        BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        component.GetType().GetMethod(methodName, flags, Type.EmptyTypes)?.Invoke(component, null);
    }

    internal static List<GameObject> objects = new();
}
