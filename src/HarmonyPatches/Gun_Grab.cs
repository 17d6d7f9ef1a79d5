using HarmonyLib;
using Il2CppSLZ.Marrow;
using SpectatorHUD.Util;

namespace SpectatorHUD.HarmonyPatches;

/// <summary>
/// A hand that grabs a gun shows that gun's loaded rounds, reserve and total.
/// </summary>
[HarmonyPatch(typeof(Gun))]
[HarmonyPatch(nameof(Gun.Grab))]
public static class Gun_Grab
{
  [HarmonyPostfix]
  private static void Postfix(Gun __instance, Hand hand)
  {
    HandUpdateUtil.SetHand(hand.handedness, __instance);
  }
}
