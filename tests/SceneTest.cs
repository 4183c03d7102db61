using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The scripts keep static instances and the stand-in one scene: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the engine's part, and destroys all it made afterwards.
public abstract class SceneTest : System.IDisposable
{
    readonly List<GameObject> made = new List<GameObject>();

    protected GameObject MakeObject(string name)
    {
        made.Add(new GameObject(name));
        return made[^1];
    }

    protected T Make<T>() where T : Component, new() => MakeObject(typeof(T).Name).AddComponent<T>();

    protected static T Wake<T>(T script) where T : MonoBehaviour
    {
        script.gameObject.SendMessage("Awake");
        script.gameObject.SendMessage("Start");
        return script;
    }

    public void Dispose()
    {
        made.FindAll(gameObject => gameObject).ForEach(Object.DestroyImmediate);
        Application.isPlaying = true;
    }
}
