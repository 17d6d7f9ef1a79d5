using Il2CppInterop.Runtime.Injection;
using MelonLoader;
using SpectatorHUD;

[assembly: MelonInfo(typeof(HudMod), "Spectator HUD", "1.0.0", "HUD")]

namespace SpectatorHUD;

/// <summary>
/// The mod's class, created by the loader, which also applies the Harmony patches.
/// </summary>
public class HudMod : MelonMod
{
  /// <summary>
  /// LoadingScene_Start adds the activator to every loading screen, which IL2CPP refuses for a class
  /// that was never registered.
  /// </summary>
  public override void OnInitializeMelon()
  {
    ClassInjector.RegisterTypeInIl2Cpp<LoadingSceneActivator>();
  }
}
