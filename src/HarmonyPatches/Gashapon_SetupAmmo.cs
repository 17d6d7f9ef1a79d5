/*
 * After Control_Gashapon.SetupAmmo runs, rebuilds the ammo figures in HudState from the shared
 * AmmoInventory. It first reads the light, medium and heavy group counts. Then, for each hand that
 * has a default cartridge, it picks that hand's total by category and derives the reserve as total
 * minus loaded rounds.
 */
using HarmonyLib;
using Il2CppSLZ.Bonelab;
using Il2CppSLZ.Marrow;
using SpectatorHUD.Util;

namespace SpectatorHUD.HarmonyPatches;

[HarmonyPatch(typeof(Control_Gashapon))]
[HarmonyPatch(nameof(Control_Gashapon.SetupAmmo))]
public static class Gashapon_SetupAmmo
{
  [HarmonyPostfix]
  private static void Postfix()
  {
    AmmoInventory ammoInventory = HudState.AmmoInventory;

    // The three group counts are read once and reused by both hand switches below, so a hand's
    // total always equals the stored group figure for its category.
    int totalLightAmmo = ammoInventory.GetCartridgeCount(HudState.LightAmmoKey);
    int totalMediumAmmo = ammoInventory.GetCartridgeCount(HudState.MediumAmmoKey);
    int totalHeavyAmmo = ammoInventory.GetCartridgeCount(HudState.HeavyAmmoKey);
    HudState.TotalLightAmmo = totalLightAmmo;
    HudState.TotalMediumAmmo = totalMediumAmmo;
    HudState.TotalHeavyAmmo = totalHeavyAmmo;

    // A hand with no default cartridge is skipped, and its total and reserve keep their previous
    // values.
    if (HudState.RightDefaultCartridge != null)
    {
      switch (HudState.RightDefaultCartridge.ammoCategory)
      {
        // Unknown has no group figure, so the count is taken for that exact cartridge; a total of
        // 30 with RightAmmo 12 gives RightReserve 18.
        case AmmoCategory.Unknown:
          HudState.RightTotalAmmo = ammoInventory.GetCartridgeCount(HudState.RightDefaultCartridge.cartridge);
          HudState.RightReserve = HudState.RightTotalAmmo - HudState.RightAmmo;
          break;
        case AmmoCategory.Light:
          HudState.RightTotalAmmo = totalLightAmmo;
          HudState.RightReserve = totalLightAmmo - HudState.RightAmmo;
          break;
        case AmmoCategory.Medium:
          HudState.RightTotalAmmo = totalMediumAmmo;
          HudState.RightReserve = totalMediumAmmo - HudState.RightAmmo;
          break;
        case AmmoCategory.Heavy:
          HudState.RightTotalAmmo = totalHeavyAmmo;
          HudState.RightReserve = totalHeavyAmmo - HudState.RightAmmo;
          break;
        default:
          // A category outside these four throws, which also skips the left-hand update below.
          throw new ArgumentOutOfRangeException();
      }
    }

    if (HudState.LeftDefaultCartridge != null)
    {
      switch (HudState.LeftDefaultCartridge.ammoCategory)
      {
        case AmmoCategory.Unknown:
          HudState.LeftTotalAmmo = ammoInventory.GetCartridgeCount(HudState.LeftDefaultCartridge.cartridge);
          HudState.LeftReserve = HudState.LeftTotalAmmo - HudState.LeftAmmo;
          break;
        case AmmoCategory.Light:
          HudState.LeftTotalAmmo = totalLightAmmo;
          HudState.LeftReserve = totalLightAmmo - HudState.LeftAmmo;
          break;
        case AmmoCategory.Medium:
          HudState.LeftTotalAmmo = totalMediumAmmo;
          HudState.LeftReserve = totalMediumAmmo - HudState.LeftAmmo;
          break;
        case AmmoCategory.Heavy:
          HudState.LeftTotalAmmo = totalHeavyAmmo;
          HudState.LeftReserve = totalHeavyAmmo - HudState.LeftAmmo;
          break;
        default:
          throw new ArgumentOutOfRangeException();
      }
    }
  }
}
