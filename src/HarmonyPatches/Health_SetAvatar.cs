/*
 * When an avatar is set on a Health component that belongs to the HUD's rig manager, copies its
 * current and maximum health into HudState and recomputes the health fraction.
 */
using HarmonyLib;
using Il2CppSLZ.Marrow;

namespace SpectatorHUD.HarmonyPatches;

[HarmonyPatch(typeof(Health))]
[HarmonyPatch(nameof(Health.SetAvatar))]
public static class Health_SetAvatar
{
  [HarmonyPostfix]
  private static void Postfix(Health __instance)
  {
    if (__instance._rigManager != HudState.RigManager) return;

    HudState.Health = __instance.curr_Health;
    HudState.MaxHealth = __instance.max_Health;
    HudState.HealthPercentage = HudState.Health / HudState.MaxHealth;
  }
}
