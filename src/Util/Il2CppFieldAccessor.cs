/*
 * Reads and writes a value-type field of an Il2Cpp object directly in native memory. The
 * constructor resolves the field's byte offset once, either by field name or from a native field
 * handle. Value then reads or writes a T at the object's pointer plus that offset.
 */
using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.InteropTypes;
using System.Runtime.CompilerServices;

namespace SpectatorHUD.Util;

public partial class Il2CppFieldAccessor<T> where T : struct
{
  private readonly nint _fieldInfo;
  private readonly uint _fieldOffset;
  private readonly Il2CppObjectBase _objectBase;

  public Il2CppFieldAccessor(Il2CppObjectBase obj, string fieldName)
    : this(obj, IL2CPP.GetIl2CppField(obj.ObjectClass, fieldName)) { }

  public Il2CppFieldAccessor(Il2CppObjectBase obj, nint nativeFieldInfo)
  {
    _objectBase = obj;
    _fieldInfo = nativeFieldInfo;
    _fieldOffset = IL2CPP.il2cpp_field_get_offset(_fieldInfo);

    // Throws when the field's own Il2Cpp type is not a value type.
    if (!IL2CPP.il2cpp_class_is_valuetype(IL2CPP.il2cpp_class_from_type(IL2CPP.il2cpp_field_get_type(_fieldInfo))))
    {
      throw new ArgumentException("T must be a value type");
    }
  }

  public T Value
  {
    get => Get();
    set => Set(value);
  }

  /// <summary>
  /// Reads the T stored at the field's offset in the object's memory.
  /// </summary>
  private unsafe T Get() => Unsafe.Read<T>((byte*)_objectBase.Pointer + _fieldOffset);

  private unsafe void Set(T value) => Unsafe.Write((byte*)_objectBase.Pointer + _fieldOffset, value);
}
