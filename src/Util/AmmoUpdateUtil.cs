/*
 * Used by the ammo patches to refresh HudState after inventory changes, either for one cartridge
 * or for one ammo group key. Each overload reads a single count and writes it to every hand whose
 * default cartridge matches, deriving the reserve as total minus loaded rounds. It also mirrors
 * the count into the light, medium or heavy group total. When no hand matches, the group figure is
 * still updated through the matching key.
 */
using Il2CppSLZ.Marrow.Data;

namespace SpectatorHUD.Util;

public static class AmmoUpdateUtil
{
  /// <summary>
  /// Each hand whose default is this cartridge has its total and reserve refreshed, both when they
  /// share it.
  /// </summary>
  public static void UpdateReservesTargeted(CartridgeData cartridge)
  {
    // The count is read once, before any comparison, so both hands and the group figure receive
    // the same value.
    int totalForCartridge = HudState.AmmoInventory.GetCartridgeCount(cartridge);
    if (cartridge == HudState.LeftDefaultCartridge?.cartridge)
    {
      HudState.LeftTotalAmmo = totalForCartridge;
      HudState.LeftReserve = totalForCartridge - HudState.LeftAmmo;
      switch (HudState.LeftDefaultCartridge.ammoCategory)
      {
        case AmmoCategory.Light:
          HudState.TotalLightAmmo = totalForCartridge;
          break;
        case AmmoCategory.Medium:
          HudState.TotalMediumAmmo = totalForCartridge;
          break;
        case AmmoCategory.Heavy:
          HudState.TotalHeavyAmmo = totalForCartridge;
          break;
        default:
          // A category outside the four known values throws, which skips the right-hand update.
          throw new ArgumentOutOfRangeException();
        case AmmoCategory.Unknown:
          break;
      }
    }
    // This check does not depend on the left one; only its else branch needs both tests to fail.
    if (cartridge == HudState.RightDefaultCartridge?.cartridge)
    {
      HudState.RightTotalAmmo = totalForCartridge;
      HudState.RightReserve = totalForCartridge - HudState.RightAmmo;
      switch (HudState.RightDefaultCartridge.ammoCategory)
      {
        case AmmoCategory.Light:
          HudState.TotalLightAmmo = totalForCartridge;
          break;
        case AmmoCategory.Medium:
          HudState.TotalMediumAmmo = totalForCartridge;
          break;
        case AmmoCategory.Heavy:
          HudState.TotalHeavyAmmo = totalForCartridge;
          break;
        default:
          throw new ArgumentOutOfRangeException();
        case AmmoCategory.Unknown:
          break;
      }
    }
    else if (cartridge != HudState.LeftDefaultCartridge?.cartridge)
    {
      // The cartridge's group key decides which group total to set; a key matching none of the
      // three leaves all totals unchanged.
      string groupKey = HudState.AmmoInventory.GetGroupByCartridge(cartridge);
      if (groupKey == HudState.LightAmmoKey)
        HudState.TotalLightAmmo = totalForCartridge;
      else if (groupKey == HudState.MediumAmmoKey)
        HudState.TotalMediumAmmo = totalForCartridge;
      else if (groupKey == HudState.HeavyAmmoKey)
        HudState.TotalHeavyAmmo = totalForCartridge;
    }
  }

  /// <summary>
  /// Same refresh as the cartridge overload, but hands are matched by the group key stored in their
  /// CartridgeContainer, and the count is read for the group key.
  /// </summary>
  public static void UpdateReservesTargeted(string groupKey)
  {
    int totalForCartridge = HudState.AmmoInventory.GetCartridgeCount(groupKey);
    if (groupKey == HudState.LeftDefaultCartridge?.groupKey)
    {
      HudState.LeftTotalAmmo = totalForCartridge;
      // For example, a group count of 90 with LeftAmmo 30 gives LeftReserve 60 and, for a Medium
      // default, TotalMediumAmmo 90.
      HudState.LeftReserve = totalForCartridge - HudState.LeftAmmo;
      switch (HudState.LeftDefaultCartridge.ammoCategory)
      {
        case AmmoCategory.Light:
          HudState.TotalLightAmmo = totalForCartridge;
          break;
        case AmmoCategory.Medium:
          HudState.TotalMediumAmmo = totalForCartridge;
          break;
        case AmmoCategory.Heavy:
          HudState.TotalHeavyAmmo = totalForCartridge;
          break;
        default:
          throw new ArgumentOutOfRangeException();
        case AmmoCategory.Unknown:
          break;
      }
    }
    if (groupKey == HudState.RightDefaultCartridge?.groupKey)
    {
      HudState.RightTotalAmmo = totalForCartridge;
      HudState.RightReserve = totalForCartridge - HudState.RightAmmo;
      switch (HudState.RightDefaultCartridge.ammoCategory)
      {
        case AmmoCategory.Light:
          HudState.TotalLightAmmo = totalForCartridge;
          break;
        case AmmoCategory.Medium:
          HudState.TotalMediumAmmo = totalForCartridge;
          break;
        case AmmoCategory.Heavy:
          HudState.TotalHeavyAmmo = totalForCartridge;
          break;
        default:
          throw new ArgumentOutOfRangeException();
        case AmmoCategory.Unknown:
          break;
      }
    }
    else if (groupKey != HudState.LeftDefaultCartridge?.groupKey)
    {
      // No hand uses this group, so the key itself is compared directly with the three stored
      // group keys.
      if (groupKey == HudState.LightAmmoKey)
        HudState.TotalLightAmmo = totalForCartridge;
      else if (groupKey == HudState.MediumAmmoKey)
        HudState.TotalMediumAmmo = totalForCartridge;
      else if (groupKey == HudState.HeavyAmmoKey)
        HudState.TotalHeavyAmmo = totalForCartridge;
    }
  }
}
