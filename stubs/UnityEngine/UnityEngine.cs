// Stand-in for the Unity engine: game objects with components, destruction that sends OnDestroy, the
// rectangle type, and GUI.Label, which prints each label's position and text on standard output in
// place of the renderer.
using System.Reflection;
using Il2CppInterop.Runtime.Injection;

namespace UnityEngine;

public class Object
{
  /// <summary>
  /// Destroying a game object sends OnDestroy to each of its components, as the engine does.
  /// </summary>
  public static void Destroy(Object obj)
  {
    if (obj is not GameObject gameObject) return;
    foreach (Component component in gameObject.components)
    {
      component.GetType().GetMethod("OnDestroy", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
        ?.Invoke(component, null);
    }
  }
}

public class GameObject : Object
{
  internal readonly List<Component> components = new();

  /// <summary>
  /// The game's own classes are native; a mod's class is refused until it is registered with the
  /// class injector, as under IL2CPP.
  /// </summary>
  public T AddComponent<T>() where T : Component
  {
    if (typeof(T).Assembly != typeof(GameObject).Assembly && !ClassInjector.registeredTypes.Contains(typeof(T)))
      throw new InvalidOperationException($"{typeof(T)} is not registered in IL2CPP");

    var component = (T)Activator.CreateInstance(typeof(T), IntPtr.Zero);
    component.gameObject = this;
    components.Add(component);
    return component;
  }
}

public class Component : Object
{
  public GameObject gameObject { get; internal set; }
}

public class MonoBehaviour : Component
{
  public MonoBehaviour(IntPtr ptr) { }
}

public struct Rect
{
  public float x;
  public float y;
  public float width;
  public float height;

  public Rect(float x, float y, float width, float height)
  {
    this.x = x;
    this.y = y;
    this.width = width;
    this.height = height;
  }
}

public static class GUI
{
  public static void Label(Rect position, string text) => Console.WriteLine($"[{position.x}, {position.y}] {text}");
}
