/*
 * After a magazine is removed from the gun held in either hand, re-reads that hand's loaded count
 * and recomputes its reserve as the gun's total minus loaded rounds.
 */
using HarmonyLib;
using Il2CppSLZ.Marrow;
using SpectatorHUD.Extensions;

namespace SpectatorHUD.HarmonyPatches;

[HarmonyPatch(typeof(Gun))]
[HarmonyPatch(nameof(Gun.OnMagazineRemoved))]
public static class Gun_OnMagazineRemoved
{
  [HarmonyPostfix]
  private static void Postfix(Gun __instance)
  {
    if (__instance == HudState.RightGun)
    {
      HudState.RightAmmo = HudState.RightGun.GetAmmoCount();

      int totalAmmoForGun = AmmoInventory.Instance.GetTotalAmmoForGun(__instance);
      HudState.RightReserve = totalAmmoForGun - HudState.RightAmmo;

      Logger.Debug("Right magazine removed");
    }
    else if (__instance == HudState.LeftGun)
    {
      // Reached only when the gun is not the right-hand gun, so a single gun is never processed
      // for both hands.
      HudState.LeftAmmo = HudState.LeftGun.GetAmmoCount();

      int totalAmmoForGun = AmmoInventory.Instance.GetTotalAmmoForGun(__instance);
      HudState.LeftReserve = totalAmmoForGun - HudState.LeftAmmo;

      Logger.Debug("Left magazine removed");
    }
  }
}
