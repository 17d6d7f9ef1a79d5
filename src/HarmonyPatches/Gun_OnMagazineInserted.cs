/*
 * After a magazine is inserted into the gun held in either hand, refreshes that hand's loaded
 * count and reserve in HudState and logs which hand changed.
 */
using HarmonyLib;
using Il2CppSLZ.Marrow;
using SpectatorHUD.Extensions;

namespace SpectatorHUD.HarmonyPatches;

[HarmonyPatch(typeof(Gun))]
[HarmonyPatch(nameof(Gun.OnMagazineInserted))]
public static class Gun_OnMagazineInserted
{
  [HarmonyPostfix]
  private static void Postfix(Gun __instance)
  {
    if (__instance == HudState.RightGun)
    {
      HudState.RightAmmo = HudState.RightGun.GetAmmoCount();

      int totalAmmoForGun = AmmoInventory.Instance.GetTotalAmmoForGun(__instance);
      // Reserve is the gun's total from AmmoInventory.Instance minus the loaded rounds; a total of
      // 40 with 10 loaded gives 30.
      HudState.RightReserve = totalAmmoForGun - HudState.RightAmmo;

      Logger.Debug("Right magazine inserted");
    }
    else if (__instance == HudState.LeftGun)
    {
      HudState.LeftAmmo = HudState.LeftGun.GetAmmoCount();

      int totalAmmoForGun = AmmoInventory.Instance.GetTotalAmmoForGun(__instance);
      HudState.LeftReserve = totalAmmoForGun - HudState.LeftAmmo;

      Logger.Debug("Left magazine inserted");
    }
  }
}
