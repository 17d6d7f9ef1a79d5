/*
 * After Player_Health.Dying runs, stores current health clamped to no less than zero, then
 * recomputes the health fraction.
 */
using HarmonyLib;
using Il2CppSLZ.Marrow;

namespace SpectatorHUD.HarmonyPatches;

[HarmonyPatch(typeof(Player_Health))]
[HarmonyPatch(nameof(Player_Health.Dying))]
public static class PlayerHealth_Dying
{
  [HarmonyPostfix]
  private static void Postfix(Player_Health __instance)
  {
    HudState.Health = Math.Max(__instance.curr_Health, 0f);
    HudState.HealthPercentage = HudState.Health / HudState.MaxHealth;
  }
}
