// Stand-in for MelonLoader, the loader that hosts the mod: the mod base class with the callbacks the
// loader calls, the attribute that names the mod's class, and the loader's logger.
namespace MelonLoader;

/// <summary>
/// A mod's base class; the loader calls these callbacks.
/// </summary>
public abstract class MelonMod
{
  public virtual void OnInitializeMelon() { }

  public virtual void OnGUI() { }
}

/// <summary>
/// Names the class in a mod's assembly that the loader creates.
/// </summary>
[AttributeUsage(AttributeTargets.Assembly)]
public class MelonInfoAttribute : Attribute
{
  public MelonInfoAttribute(Type type, string name, string version, string author)
  {
    Type = type;
    Name = name;
  }

  public Type Type { get; }
  public string Name { get; }
}

/// <summary>
/// The loader's log, written to standard output.
/// </summary>
public static class MelonLogger
{
  public static void Msg(string txt) => Console.WriteLine(txt);
}
