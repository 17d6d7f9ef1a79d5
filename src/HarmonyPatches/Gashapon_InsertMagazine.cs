/*
 * After Control_Gashapon.InsertMagazine runs, refreshes the HUD ammo counts for the inserted
 * magazine's cartridge, read from the magazine's state.
 */
using HarmonyLib;
using Il2CppSLZ.Bonelab;
using Il2CppSLZ.Marrow;
using SpectatorHUD.Util;

namespace SpectatorHUD.HarmonyPatches;

[HarmonyPatch(typeof(Control_Gashapon))]
[HarmonyPatch(nameof(Control_Gashapon.InsertMagazine))]
public static class Gashapon_InsertMagazine
{
  [HarmonyPostfix]
  private static void Postfix(Magazine magazine)
  {
    AmmoUpdateUtil.UpdateReservesTargeted(magazine.magazineState.cartridgeData);
  }
}
