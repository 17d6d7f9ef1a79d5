// Stand-in for the game's player, health, hands, guns, magazines and ammo inventory. Methods that the
// mod patches are never inlined, so that its postfixes always run; none of them calls another.
using System.Runtime.CompilerServices;
using Il2CppSLZ.Marrow.Data;

namespace Il2CppSLZ.Marrow;

public class RigManager { }

/// <summary>
/// Offers the local player's rig.
/// </summary>
public static class Player
{
  public static RigManager RigManager;
}

public class Avatar
{
  public float maxHealth;
}

public class Health
{
  public RigManager _rigManager;
  public float curr_Health;
  public float max_Health;

  /// <summary>
  /// A new avatar sets the maximum and fills health up to it.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public void SetAvatar(Avatar avatar)
  {
    max_Health = avatar.maxHealth;
    curr_Health = max_Health;
  }
}

public class Player_Health : Health
{
  public int deathCount;

  /// <summary>
  /// Health drops by the damage, and at zero or below the player is dying.
  /// </summary>
  public void TakeDamage(float damage)
  {
    curr_Health -= damage;
    if (curr_Health <= 0) Dying();
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void Dying() => deathCount++;

  /// <summary>
  /// The regeneration coroutine: each step counts the timer down by one, and once it has run out
  /// health is restored and the coroutine ends.
  /// </summary>
  public class _CoRegenHealth_d__78
  {
    public Player_Health __4__this;
    public float _timer_5__2;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool MoveNext()
    {
      _timer_5__2--;
      if (_timer_5__2 > 0) return true;

      __4__this.curr_Health = __4__this.max_Health;
      return false;
    }
  }
}

public enum Handedness { Left, Right }

public class Hand
{
  public readonly Handedness handedness;

  public Hand(Handedness handedness) => this.handedness = handedness;
}

public class MagazineState
{
  public CartridgeData cartridgeData;
  public int ammoCount;
}

public class Magazine
{
  public readonly MagazineState magazineState;

  public Magazine(CartridgeData cartridgeData, int ammoCount) =>
    magazineState = new MagazineState { cartridgeData = cartridgeData, ammoCount = ammoCount };
}

public class Gun
{
  public CartridgeData defaultCartridge;
  public Magazine magazine;
  public bool chambered;
  public readonly List<Hand> hands = new();

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void Grab(Hand hand) => hands.Add(hand);

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void Release(Hand hand) => hands.Remove(hand);

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void OnMagazineInserted(Magazine inserted) => magazine = inserted;

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void OnMagazineRemoved() => magazine = null;

  /// <summary>
  /// Ejects the chambered round and chambers the magazine's next one, if it has one.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public void CompleteSlidePull()
  {
    chambered = magazine?.magazineState.ammoCount > 0;
    if (chambered) magazine.magazineState.ammoCount--;
  }
}

/// <summary>
/// The level's ammunition, counted per ammo group; a new inventory becomes the level's instance.
/// </summary>
public class AmmoInventory
{
  public static AmmoInventory Instance;

  public readonly AmmoGroup[] ammoGroups;
  private readonly Dictionary<string, int> _counts = new();

  public AmmoInventory(params AmmoGroup[] ammoGroups)
  {
    this.ammoGroups = ammoGroups;
    Instance = this;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void AddCartridge(AmmoGroup ammoGroup, int count) => Add(ammoGroup.KeyName, count);

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void AddCartridge(CartridgeData cartridge, int count) => Add(GetGroupByCartridge(cartridge), count);

  public int GetCartridgeCount(CartridgeData cartridge) => GetCartridgeCount(GetGroupByCartridge(cartridge));

  public int GetCartridgeCount(string groupKey) => _counts.GetValueOrDefault(groupKey);

  public string GetGroupByCartridge(CartridgeData cartridge) =>
    Array.Find(ammoGroups, group => group.cartridges.Contains(cartridge))?.KeyName;

  internal void Add(string groupKey, int count) => _counts[groupKey] = GetCartridgeCount(groupKey) + count;

  /// <summary>
  /// Takes a magazine's rounds back into the group of its cartridge.
  /// </summary>
  internal void TakeRounds(MagazineState magazineState)
  {
    Add(GetGroupByCartridge(magazineState.cartridgeData), magazineState.ammoCount);
    magazineState.ammoCount = 0;
  }
}
