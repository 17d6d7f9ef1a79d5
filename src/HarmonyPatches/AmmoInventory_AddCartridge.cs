/*
 * Hooks both AddCartridge overloads of AmmoInventory. After ammo is added by group key or by
 * cartridge, the HUD's per-hand totals, reserves and group figures are recomputed through the
 * matching AmmoUpdateUtil.UpdateReservesTargeted overload.
 */
using HarmonyLib;
using Il2CppSLZ.Marrow;
using Il2CppSLZ.Marrow.Data;
using SpectatorHUD.Util;

namespace SpectatorHUD.HarmonyPatches;

[HarmonyPatch(typeof(AmmoInventory))]
[HarmonyPatch(nameof(AmmoInventory.AddCartridge))]
public static class AmmoInventory_AddCartridge
{
  [HarmonyPostfix]
  [HarmonyPatch(new[] { typeof(AmmoGroup), typeof(int) })]
  public static void PostfixAmmoGroup(AmmoGroup ammoGroup)
  {
    AmmoUpdateUtil.UpdateReservesTargeted(ammoGroup.KeyName);
  }

  [HarmonyPostfix]
  [HarmonyPatch(new[] { typeof(CartridgeData), typeof(int) })]
  private static void PostfixCartridgeData(CartridgeData cartridge)
  {
    AmmoUpdateUtil.UpdateReservesTargeted(cartridge);
  }
}
