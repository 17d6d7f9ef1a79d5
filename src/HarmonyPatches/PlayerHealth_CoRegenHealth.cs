/*
 * After each MoveNext step of Player_Health._CoRegenHealth_d__78, copies the player's current
 * health into HudState once _timer_5__2 is zero or below, then recomputes the fraction.
 */
using HarmonyLib;
using Il2CppSLZ.Marrow;

namespace SpectatorHUD.HarmonyPatches;

[HarmonyPatch(typeof(Player_Health._CoRegenHealth_d__78))]
[HarmonyPatch(nameof(Player_Health._CoRegenHealth_d__78.MoveNext))]
public static class PlayerHealth_CoRegenHealth
{
  [HarmonyPostfix]
  private static void Postfix(Player_Health._CoRegenHealth_d__78 __instance)
  {
    if (__instance._timer_5__2 > 0) return;

    HudState.Health = __instance.__4__this.curr_Health;
    HudState.HealthPercentage = HudState.Health / HudState.MaxHealth;
  }
}
