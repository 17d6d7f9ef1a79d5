/*
 * After a HealthSetterMachine sets health, copies its player's max health into HudState and
 * recomputes the fraction using the current health already stored there.
 */
using HarmonyLib;
using Il2CppSLZ.Bonelab;
using Il2CppSLZ.Marrow;

namespace SpectatorHUD.HarmonyPatches;

[HarmonyPatch(typeof(HealthSetterMachine))]
[HarmonyPatch(nameof(HealthSetterMachine.SET_HEALTH))]
public static class HealthSetterMachine_SET_HEALTH
{
  [HarmonyPostfix]
  private static void Postfix(HealthSetterMachine __instance)
  {
    HudState.MaxHealth = __instance.player_Health.max_Health;
    HudState.HealthPercentage = HudState.Health / HudState.MaxHealth;
  }
}
