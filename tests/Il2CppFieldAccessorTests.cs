/*
 * Tests the field accessor against a class with a value-type field at offset 16 and a
 * reference-type field at offset 24. Parallel test runs are disabled for the whole assembly, so
 * tests that share static host and HUD state never interleave.
 */
using System.Runtime.InteropServices;
using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.InteropTypes;
using SpectatorHUD.Util;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests;

public class Il2CppFieldAccessorTests
{
  private static readonly IntPtr PlayerClass = IL2CPP.DefineClass(false,
    ("health", 16, IL2CPP.DefineClass(true)), ("name", 24, IL2CPP.DefineClass(false)));

  [Fact]
  public void ValueReadsAndWritesTheFieldInTheObjectsMemory()
  {
    // The 32 zeroed bytes cover both offsets.
    var player = new Il2CppObjectBase(PlayerClass, 32);
    var health = new Il2CppFieldAccessor<int>(player, "health");

    health.Value = 75;
    Assert.Equal(75, Marshal.ReadInt32(player.Pointer, 16));
    Marshal.WriteInt32(player.Pointer, 16, 40);
    Assert.Equal(40, health.Value);
  }

  [Fact]
  public void AFieldThatIsNotAValueTypeIsRefused()
  {
    var player = new Il2CppObjectBase(PlayerClass, 32);

    // The name field's class is not a value type, so building an accessor on it is expected to
    // throw.
    Assert.Throws<ArgumentException>(() => new Il2CppFieldAccessor<IntPtr>(player, "name"));
  }
}
