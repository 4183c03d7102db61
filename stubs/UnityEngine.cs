// A plain stand-in for the game engine, which does not run here: only the members that the
// scripts call, plus the few that example/ and tests/ need to play the engine's part.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    // The one scene: every live GameObject, in the order it was made.
    internal static readonly List<GameObject> scene = new List<GameObject>();

    public string name;
    internal bool destroyed;

    public static implicit operator bool(Object obj) => obj != null && !obj.destroyed;

    public static T FindObjectOfType<T>() where T : Object => scene.SelectMany(g => g.components).OfType<T>().FirstOrDefault();

    public static void DestroyImmediate(Object obj)
    {
        GameObject gameObject = (GameObject)obj;
        gameObject.SendMessage("OnDestroy");
        foreach (GameObject child in scene.Where(g => g.transform.parent == gameObject.transform).ToList())
        {
            DestroyImmediate(child);
        }
        scene.Remove(gameObject);
        foreach (Object part in gameObject.components.Append<Object>(gameObject))
        {
            part.destroyed = true;
        }
    }

    public static void DontDestroyOnLoad(Object target)
    {
    }
}

public class GameObject : Object
{
    internal readonly List<Component> components = new List<Component>();
    public readonly Transform transform;
    public bool activeSelf = true;

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        scene.Add(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this, name = name };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public void SetActive(bool value) => activeSelf = value;

    // Calls the named method, private ones too, on each of this object's scripts.
    public void SendMessage(string methodName)
    {
        foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
        {
            script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null);
        }
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation;
    public Transform parent;
    public Vector3 eulerAngles => rotation.eulerAngles;
    public Vector3 forward => rotation * new Vector3(0, 0, 1);

    public void SetParent(Transform parent) => this.parent = parent;
}

public class Rigidbody : Component
{
    public bool freezeRotation;
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

    public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
}

// Held as its angles in degrees; it turns a vector about z, then x, then y, left-handed.
public struct Quaternion
{
    public Vector3 eulerAngles;

    public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };

    public static Vector3 operator *(Quaternion rotation, Vector3 v)
    {
        Vector3 angles = rotation.eulerAngles * (MathF.PI / 180);
        (v.x, v.y) = Turn(v.x, v.y, angles.z);
        (v.y, v.z) = Turn(v.y, v.z, angles.x);
        (v.z, v.x) = Turn(v.z, v.x, angles.y);
        return v;
    }

    static (float, float) Turn(float a, float b, float angle) => (a * MathF.Cos(angle) - b * MathF.Sin(angle), a * MathF.Sin(angle) + b * MathF.Cos(angle));
}

public static class Mathf
{
    public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
}

public static class Screen
{
    public static int width = 1920;
    public static int height = 1080;
}

public class Camera : Behaviour
{
    public static Camera main => FindObjectOfType<Camera>();

    // A perspective projection with a vertical field of view of 60 degrees; z is the distance in
    // front of the camera.
    public Vector3 WorldToScreenPoint(Vector3 position)
    {
        Vector3 d = position - transform.position;
        Quaternion r = transform.rotation;
        float z = Dot(d, transform.forward);
        float scale = Screen.height / 2f / MathF.Tan(MathF.PI / 6) / z;
        return new Vector3(Screen.width / 2f + Dot(d, r * new Vector3(1, 0, 0)) * scale, Screen.height / 2f + Dot(d, r * new Vector3(0, 1, 0)) * scale, z);
    }

    static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
}

public static class Application
{
    public static bool isPlaying = true;

    // There is no player to close: quitting only ends the example's frame loop.
    public static void Quit() => isPlaying = false;
}

public class AudioClip : Object
{
}

// There is no sound device: a played source counts as playing until stopped or disabled.
public class AudioSource : Behaviour
{
    public AudioClip clip;
    bool playing;
    public bool isPlaying => playing && enabled;

    public void Play() => playing = enabled;

    public void Stop() => playing = false;
}

public class HideInInspector : Attribute
{
}
