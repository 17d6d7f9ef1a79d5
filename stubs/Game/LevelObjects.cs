// Stand-in for the game's level objects: the loading screen, the health machine and the two machines
// that take magazines. Patched methods are never inlined, and none of them calls another.
using System.Runtime.CompilerServices;
using Il2CppSLZ.Marrow;
using Il2CppSLZ.Marrow.Data;
using UnityEngine;

namespace Il2CppSLZ.Bonelab;

public class LoadingScene : MonoBehaviour
{
  public LoadingScene(IntPtr ptr) : base(ptr) { }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void Start() { }
}

public class HealthSetterMachine
{
  public Player_Health player_Health;

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void SET_HEALTH(float maxHealth) => player_Health.max_Health = maxHealth;
}

/// <summary>
/// The dispenser: it takes magazines back and sets its groups' ammo up.
/// </summary>
public class Control_Gashapon
{
  public AmmoGroup[] ammoGroups;

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void InsertMagazine(Magazine magazine) => AmmoInventory.Instance.TakeRounds(magazine.magazineState);

  /// <summary>
  /// Gives each of the dispenser's groups the count.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public void SetupAmmo(int count)
  {
    foreach (AmmoGroup ammoGroup in ammoGroups) AmmoInventory.Instance.Add(ammoGroup.KeyName, count);
  }
}

public class Control_MonoMatNew
{
  [MethodImpl(MethodImplOptions.NoInlining)]
  public void InsertMagazine(Magazine magazine) => AmmoInventory.Instance.TakeRounds(magazine.magazineState);
}
