// Stand-in for the Unity engine, not the engine: only the members that the game's scripts and the
// example program call. One scene of live objects; the example program builds the scenes, sets the
// time and runs the frames. Nothing is drawn and no sound is played: a sound prints its clip's name.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;

    /// <summary>
    /// Awake does not run during Instantiate here, unlike Unity; the clone gets Awake and Start
    /// from the example program's next frame.
    /// </summary>
    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
    {
        GameObject source = (GameObject) original;
        GameObject clone = new GameObject(source.name + "(Clone)") { tag = source.tag };
        clone.transform.position = position;
        foreach (Component component in source.components)
        {
            Component copy = component.copy();
            copy.gameObject = clone;
            clone.components.Add(copy);
        }
        return clone;
    }

    /// <summary>
    /// The object leaves the scene at once, unlike Unity, where destruction waits until after the
    /// current Update loop.
    /// </summary>
    public static void Destroy(Object obj) => GameObject.scene.Remove((GameObject) obj);
    public static void DontDestroyOnLoad(Object target) => GameObject.kept.Add((GameObject) target);
    public static Object FindObjectOfType(Type type) => GameObject.scene.SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);
    public static T FindObjectOfType<T>() where T : Component => (T) FindObjectOfType(typeof(T));
}

public class GameObject : Object
{
    /// <summary>The live objects of the loaded scene, in the order they were made.</summary>
    public static List<GameObject> scene = new List<GameObject>();
    internal static HashSet<GameObject> kept = new HashSet<GameObject>();
    internal List<Component> components = new List<Component>();
    public string tag = "Untagged";
    public Transform transform;

    public GameObject(string name)
    {
        this.name = name;
        transform = new Transform { gameObject = this };
        scene.Add(this);
    }

    public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public static GameObject Find(string name) => scene.FirstOrDefault(o => o.name == name);
    public static GameObject FindWithTag(string tag) => scene.FirstOrDefault(o => o.tag == tag);
    public static GameObject[] FindGameObjectsWithTag(string tag) => scene.Where(o => o.tag == tag).ToArray();

    /// <summary>Calls the method, public or not, on each component that has it.</summary>
    public void SendMessage(string methodName, object value = null)
    {
        // A method that no component has is skipped silently, whereas Unity by default logs an
        // error when no receiver is found.
        foreach (Component component in components.ToArray())
        {
            MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            Type[] parameters = method?.GetParameters().Select(p => p.ParameterType).ToArray();
            method?.Invoke(component, parameters.Length == 0 ? null : new[] { Convert.ChangeType(value, parameters[0], CultureInfo.InvariantCulture) });
        }
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    internal virtual Component copy() => (Component) MemberwiseClone();
}

public class Behaviour : Component { public bool enabled = true; }
public class MonoBehaviour : Behaviour { }
public class Transform : Component { public Vector3 position; }
public class Renderer : Component { public string sortingLayerName; }
public class BoxCollider2D : Component { public Vector2 size; }
public class Sprite : Object { }
public class AudioClip : Object { }

public class AudioSource : Behaviour
{
    public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound: " + clip.name);
}

public struct Vector2(float x, float y)
{
    public float x = x, y = y;
    public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    public override string ToString() => FormattableString.Invariant($"({x:0.00}, {y:0.00})");
}

public struct Vector3(float x, float y, float z)
{
    public float x = x, y = y, z = z;
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public override string ToString() => FormattableString.Invariant($"({x:0.00}, {y:0.00}, {z:0.00})");
}

public struct Quaternion { public static Quaternion identity; }
public struct Color(float r, float g, float b, float a) { public float r = r, g = g, b = b, a = a; }
public static class Time { public static float time, deltaTime; }
public static class Random { public static int Range(int min, int max) => System.Random.Shared.Next(min, max); }
public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

/// <summary>Ints by key, kept in a file in the working folder from one Save to the next start.</summary>
public static class PlayerPrefs
{
    private const string file = "PlayerPrefs.txt";
    private static Dictionary<string, int> values = !File.Exists(file) ? new Dictionary<string, int>() :
        File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));

    public static int GetInt(string key, int defaultValue = 0) => values.GetValueOrDefault(key, defaultValue);
    public static void SetInt(string key, int value) => values[key] = value;
    public static void DeleteAll() => values.Clear();
    public static void Save() => File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
}

public static class Application
{
    public static string loadedLevelName;

    /// <summary>Destroys every live object that DontDestroyOnLoad did not keep; the example program then builds the scene.</summary>
    public static void LoadLevel(string name)
    {
        // The level changes at once, unlike Unity, where loading completes in a later frame.
        loadedLevelName = name;
        GameObject.scene.RemoveAll(o => !GameObject.kept.Contains(o));
    }
}

public struct AnimatorStateInfo { public int nameHash; }

/// <summary>Keeps its state and parameters; the example program plays the controller.</summary>
public class Animator : Behaviour
{
    public int state = StringToHash("Base Layer.Idle");
    public Dictionary<int, bool> parameters = new Dictionary<int, bool>();

    /// <summary>
    /// string.GetHashCode is randomized per process in .NET, so hashes differ between runs, unlike
    /// Unity's stable hashes.
    /// </summary>
    public static int StringToHash(string name) => name.GetHashCode();
    public void SetTrigger(int id) => parameters[id] = true;
    public void SetBool(string name, bool value) => parameters[StringToHash(name)] = value;
    public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { nameHash = state };

    internal override Component copy()
    {
        Animator copy = (Animator) base.copy();
        copy.parameters = new Dictionary<int, bool>(parameters);
        return copy;
    }
}

public abstract class StateMachineBehaviour : Object
{
    public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
}

/// <summary>There is no Play Games service here: sign-in answers false and the leaderboard only prints.</summary>
public static class Social
{
    public class LocalUser
    {
        public bool authenticated;
        public void Authenticate(Action<bool> callback) { Debug.Log("sign-in: no Play Games service here"); callback(false); }
    }

    public static LocalUser localUser = new LocalUser();
    public static void ReportScore(long score, string board, Action<bool> callback) { Debug.Log("report score " + score + " to " + board); callback(false); }

    public static void ShowLeaderboardUI() => Debug.Log("the leaderboard would open");
}
