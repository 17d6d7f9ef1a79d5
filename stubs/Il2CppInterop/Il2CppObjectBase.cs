// Stand-in for Il2CppInterop's wrapper of a native object: a block of unmanaged memory and the handle
// of its class in the IL2CPP stand-in's tables.
using System.Runtime.InteropServices;

namespace Il2CppInterop.Runtime.InteropTypes;

public class Il2CppObjectBase
{
  public Il2CppObjectBase(IntPtr objectClass, int size)
  {
    ObjectClass = objectClass;
    Pointer = Marshal.AllocHGlobal(size);
    for (int i = 0; i < size; i++) Marshal.WriteByte(Pointer, i, 0);
  }

  public IntPtr Pointer { get; }
  public IntPtr ObjectClass { get; }
}
