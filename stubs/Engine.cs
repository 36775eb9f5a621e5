// Stand-in for the game engine.
using System.Reflection;

namespace UnityEngine;

public class Component
{
    public GameObject gameObject;
}

public class MonoBehaviour : Component
{
}

public class Transform : Component
{
    List<Transform> children = new();

    public void SetParent(Transform parent) => parent.children.Add(this);

    public Transform Find(string path) =>
        path.Split('/').Aggregate(this, (found, name) => found?.children.Find(child => child.gameObject.name == name));
}

public class GameObject
{
    static List<GameObject> scene = new();
    List<Component> components = new();
    public string name;
    public Transform transform;

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        scene.Add(this);
    }

    public static GameObject Find(string name) => scene.Find(obj => obj.name == name);

    public T[] GetComponents<T>() => components.OfType<T>().ToArray();

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        Call(component, "Awake");
        return component;
    }

    public void SendMessage(string method)
    {
        foreach (Component component in components)
        {
            Call(component, method);
        }
    }

    /// <summary>
    /// This stub removes the object and calls OnDestroy at once, unlike Unity, which delays
    /// destruction until the current frame's Update loop ends.
    /// </summary>
    public static void Destroy(GameObject obj)
    {
        scene.Remove(obj);
        obj.SendMessage("OnDestroy");
    }

    // Through reflection, so that a Harmony patch takes effect
    static void Call(Component component, string method) =>
        component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(component, null);
}

public static class Time
{
    public static float deltaTime;
}
