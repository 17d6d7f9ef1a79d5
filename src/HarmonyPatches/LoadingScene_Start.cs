/*
 * After a loading scene's Start runs, attaches a LoadingSceneActivator component to that scene's
 * game object.
 */
using HarmonyLib;

namespace SpectatorHUD.HarmonyPatches;

[HarmonyPatch(typeof(Il2CppSLZ.Bonelab.LoadingScene))]
[HarmonyPatch(nameof(Il2CppSLZ.Bonelab.LoadingScene.Start))]
public static class LoadingScene_Start
{
  [HarmonyPostfix]
  public static void Postfix(Il2CppSLZ.Bonelab.LoadingScene __instance)
  {
    __instance.gameObject.AddComponent<LoadingSceneActivator>();
  }
}
