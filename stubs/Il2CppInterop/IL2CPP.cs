// Stand-in for Il2CppInterop's calls into the IL2CPP runtime: classes, fields and types live in one
// small table, and each handle is its entry's index in that table plus one.
namespace Il2CppInterop.Runtime;

public static class IL2CPP
{
  private record ClassEntry(bool IsValueType, Dictionary<string, IntPtr> Fields);

  private record FieldEntry(uint Offset, IntPtr Type);

  private record TypeEntry(IntPtr Class);

  private static readonly List<object> entries = new();

  /// <summary>
  /// Adds a class whose fields are each given by name, offset and the class of the field's type.
  /// </summary>
  public static IntPtr DefineClass(bool isValueType, params (string name, uint offset, IntPtr fieldClass)[] fields)
  {
    var byName = fields.ToDictionary(f => f.name, f => Add(new FieldEntry(f.offset, Add(new TypeEntry(f.fieldClass)))));
    return Add(new ClassEntry(isValueType, byName));
  }

  public static IntPtr GetIl2CppField(IntPtr clazz, string fieldName) =>
    Get<ClassEntry>(clazz).Fields.GetValueOrDefault(fieldName);

  public static uint il2cpp_field_get_offset(IntPtr field) => Get<FieldEntry>(field).Offset;

  public static IntPtr il2cpp_field_get_type(IntPtr field) => Get<FieldEntry>(field).Type;

  public static IntPtr il2cpp_class_from_type(IntPtr type) => Get<TypeEntry>(type).Class;

  public static bool il2cpp_class_is_valuetype(IntPtr klass) => Get<ClassEntry>(klass).IsValueType;

  private static IntPtr Add(object entry)
  {
    entries.Add(entry);
    return (IntPtr)entries.Count;
  }

  private static T Get<T>(IntPtr handle) => (T)entries[(int)handle - 1];
}
