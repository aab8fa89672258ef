// Stand-in for the Unity engine: objects, components, transforms, audio and asset bundles, in plain C#.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public virtual string name { get; set; }

    // A copy of the object with its child objects and their mesh renderers.
    public static GameObject Instantiate(GameObject original)
    {
        // Unlike Unity, which copies every component and the transform values and names the copy
        // with a "(Clone)" suffix, this copy keeps the original name and carries over only mesh
        // renderers, their enabled flags and child objects, so positions, rotations and scales
        // start fresh.
        var copy = new GameObject(original.name);
        foreach (var renderer in original.components.OfType<MeshRenderer>())
            copy.AddComponent<MeshRenderer>().enabled = renderer.enabled;
        foreach (var child in original.transform.children)
            Instantiate(child.gameObject).transform.parent = copy.transform;
        return copy;
    }

    public static T[] FindObjectsOfType<T>() => Component.added.OfType<T>().ToArray();
}

public class GameObject : Object
{
    internal readonly List<Component> components = [];
    public Transform transform { get; }

    public GameObject() : this(null) { }

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
    }

    // Like the engine, runs the component's Awake as soon as it is added.
    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        Component.added.Add(component);
        typeof(T).GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
        return component;
    }

    public T GetComponentInChildren<T>() => InChildren<T>().FirstOrDefault();

    internal IEnumerable<T> InChildren<T>() =>
        components.OfType<T>().Concat(transform.children.SelectMany(child => child.gameObject.InChildren<T>()));
}

public class Component : Object
{
    internal static readonly List<Component> added = [];
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public override string name { get => gameObject.name; set => gameObject.name = value; }

    public T[] GetComponentsInChildren<T>() => gameObject.InChildren<T>().ToArray();
}

public class MonoBehaviour : Component { }

public class Transform : Component
{
    internal readonly List<Transform> children = [];

    /// <summary>
    /// Reparenting here leaves localPosition, localRotation and localScale as they were, whereas
    /// Unity's parent setter keeps the world position and changes the local values to do so.
    /// </summary>
    public Transform parent { get; set { field?.children.Remove(this); (field = value)?.children.Add(this); } }

    public Vector3 localPosition { get; set; }
    public Quaternion localRotation { get; set; } = Quaternion.identity;
    public Vector3 localScale { get; set; } = new(1f, 1f, 1f);
}

public record struct Vector3(float x, float y, float z);

public record struct Quaternion(float x, float y, float z, float w)
{
    public static Quaternion identity => new(0f, 0f, 0f, 1f);

    // Turns by z, then x, then y degrees.
    public static Quaternion Euler(float x, float y, float z)
    {
        var q = System.Numerics.Quaternion.CreateFromYawPitchRoll(float.DegreesToRadians(y), float.DegreesToRadians(x), float.DegreesToRadians(z));
        return new(q.X, q.Y, q.Z, q.W);
    }
}

public class Renderer : Component
{
    public bool enabled { get; set; } = true;
}

public class MeshRenderer : Renderer { }

public class AudioClip : Object { }

public class AudioSource : Component
{
    public AudioClip clip { get; set; }
    public float pitch { get; set; } = 1f;
}

// Reads the plain placeholder bundle that README.md describes.
public class AssetBundle : Object
{
    Dictionary<string, string[]> assets;

    public static AssetBundle LoadFromFile(string path) => !File.Exists(path) ? null :
        new() { assets = File.ReadLines(path).Select(line => line.Split(' ')).ToDictionary(words => words[0], words => words[1..]) };

    public T[] LoadAssetWithSubAssets<T>(string name) where T : Object, new()
    {
        if (!assets.TryGetValue(name, out var children)) return [];
        var asset = new T { name = Path.GetFileNameWithoutExtension(name) };
        foreach (var child in children)
            new GameObject(child).AddComponent<MeshRenderer>().transform.parent = (asset as GameObject).transform;
        return [asset];
    }
}
