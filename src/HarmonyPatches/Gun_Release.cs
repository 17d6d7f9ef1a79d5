using HarmonyLib;
using Il2CppSLZ.Marrow;
using SpectatorHUD.Util;

namespace SpectatorHUD.HarmonyPatches;

/// <summary>
/// A hand that lets go of its gun is emptied.
/// </summary>
[HarmonyPatch(typeof(Gun))]
[HarmonyPatch(nameof(Gun.Release))]
public static class Gun_Release
{
  [HarmonyPostfix]
  private static void Postfix(Hand hand)
  {
    HandUpdateUtil.SetHand(hand.handedness, null);
  }
}
