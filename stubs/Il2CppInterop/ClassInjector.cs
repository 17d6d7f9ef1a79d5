// Stand-in for Il2CppInterop's class injector: it remembers which of a mod's classes were registered
// with IL2CPP, so that GameObject.AddComponent can refuse the others.
namespace Il2CppInterop.Runtime.Injection;

public static class ClassInjector
{
  internal static readonly HashSet<Type> registeredTypes = new();

  public static void RegisterTypeInIl2Cpp<T>() where T : class => registeredTypes.Add(typeof(T));
}
