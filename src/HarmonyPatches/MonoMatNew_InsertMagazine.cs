/*
 * After a magazine is inserted into a Control_MonoMatNew, refreshes HudState ammo for that
 * magazine's cartridge. Each hand whose default cartridge matches gets its total and reserve set,
 * and the group total too when the category is known. A cartridge that matches neither hand still
 * updates the light, medium or heavy figure, found through its inventory group key.
 */
using HarmonyLib;
using Il2CppSLZ.Bonelab;
using Il2CppSLZ.Marrow;
using SpectatorHUD.Util;

namespace SpectatorHUD.HarmonyPatches;

[HarmonyPatch(typeof(Control_MonoMatNew))]
[HarmonyPatch(nameof(Control_MonoMatNew.InsertMagazine))]
public static class MonoMatNew_InsertMagazine
{
  [HarmonyPostfix]
  private static void Postfix(Magazine magazine)
  {
    var cartridge = magazine.magazineState.cartridgeData;
    // A single count from AmmoInventory.Instance feeds both hands and the group figure, so they
    // cannot disagree within this call.
    int totalForCartridge = AmmoInventory.Instance.GetCartridgeCount(cartridge);
    // A cartridge shared by both hands updates both.
    if (cartridge == HudState.LeftDefaultCartridge?.cartridge)
    {
      HudState.LeftTotalAmmo = totalForCartridge;
      // For example, 60 of this cartridge with LeftAmmo 15 gives LeftReserve 45.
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
          // A category outside the four listed values throws before the right-hand check runs.
          throw new ArgumentOutOfRangeException();
        case AmmoCategory.Unknown:
          break;
      }
    }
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
      // Reached only when neither hand uses this cartridge. A group key matching none of the three
      // leaves every group figure unchanged.
      string groupKey = HudState.AmmoInventory.GetGroupByCartridge(cartridge);
      if (groupKey == HudState.LightAmmoKey)
        HudState.TotalLightAmmo = totalForCartridge;
      else if (groupKey == HudState.MediumAmmoKey)
        HudState.TotalMediumAmmo = totalForCartridge;
      else if (groupKey == HudState.HeavyAmmoKey)
        HudState.TotalHeavyAmmo = totalForCartridge;
    }
  }
}
