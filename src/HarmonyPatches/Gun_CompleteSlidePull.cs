/*
 * After a slide pull completes on the gun held in either hand, recounts that hand's total ammo and
 * loaded rounds. When the hand's default cartridge is light, medium or heavy, the total is also
 * copied into that group's figure.
 */
using HarmonyLib;
using Il2CppSLZ.Marrow;
using SpectatorHUD.Extensions;
using SpectatorHUD.Util;

namespace SpectatorHUD.HarmonyPatches;

[HarmonyPatch(typeof(Gun))]
[HarmonyPatch(nameof(Gun.CompleteSlidePull))]
public static class Gun_CompleteSlidePull
{
  [HarmonyPostfix]
  private static void Postfix(Gun __instance)
  {
    if (__instance == HudState.RightGun)
    {
      HudState.RightTotalAmmo = HudState.AmmoInventory.GetTotalAmmoForGun(__instance);
      HudState.RightAmmo = HudState.RightGun.GetAmmoCount();
      // A missing default cartridge or an Unknown category has no group figure to update. Every
      // case returns, so the left-hand check below never runs once the right gun has matched.
      switch (HudState.RightDefaultCartridge?.ammoCategory)
      {
        case null:
        case AmmoCategory.Unknown:
          return;
        case AmmoCategory.Light:
          HudState.TotalLightAmmo = HudState.RightTotalAmmo;
          return;
        case AmmoCategory.Medium:
          HudState.TotalMediumAmmo = HudState.RightTotalAmmo;
          return;
        case AmmoCategory.Heavy:
          HudState.TotalHeavyAmmo = HudState.RightTotalAmmo;
          return;
        default:
          throw new ArgumentOutOfRangeException();
      }
    }

    // Reached only when the instance is not HudState.RightGun.
    if (__instance == HudState.LeftGun)
    {
      HudState.LeftTotalAmmo = HudState.AmmoInventory.GetTotalAmmoForGun(__instance);
      HudState.LeftAmmo = HudState.LeftGun.GetAmmoCount();
      switch (HudState.LeftDefaultCartridge?.ammoCategory)
      {
        case null:
        case AmmoCategory.Unknown:
          break;
        case AmmoCategory.Light:
          HudState.TotalLightAmmo = HudState.LeftTotalAmmo;
          return;
        case AmmoCategory.Medium:
          HudState.TotalMediumAmmo = HudState.LeftTotalAmmo;
          return;
        case AmmoCategory.Heavy:
          HudState.TotalHeavyAmmo = HudState.LeftTotalAmmo;
          return;
        default:
          throw new ArgumentOutOfRangeException();
      }
    }
  }
}
