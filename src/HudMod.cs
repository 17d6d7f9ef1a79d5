using Il2CppInterop.Runtime.Injection;
using MelonLoader;
using SpectatorHUD;
using SpectatorHUD.Util;
using UnityEngine;

[assembly: MelonInfo(typeof(HudMod), "Spectator HUD", "1.0.0", "HUD")]

namespace SpectatorHUD;

/// <summary>
/// The mod's class, created by the loader, which also applies the Harmony patches.
/// </summary>
public class HudMod : MelonMod
{
  private readonly GUILayoutManager _layout = new(10, 10, 200, 20, 2, 15, 10);

  /// <summary>
  /// LoadingScene_Start adds the activator to every loading screen, which IL2CPP refuses for a class
  /// that was never registered.
  /// </summary>
  public override void OnInitializeMelon()
  {
    ClassInjector.RegisterTypeInIl2Cpp<LoadingSceneActivator>();
  }

  /// <summary>
  /// Draws health and each hand's rounds in the first column and the class totals in the second, the
  /// same labels in the same order every pass, since the layout replays its rectangles by order.
  /// </summary>
  public override void OnGUI()
  {
    _layout.Start();
    Label($"Health: {HudState.Health:0} / {HudState.MaxHealth:0} ({HudState.HealthPercentage * 100:0}%)");
    DrawHand("Right hand", HudState.RightAmmo, HudState.RightReserve, HudState.RightTotalAmmo);
    DrawHand("Left hand", HudState.LeftAmmo, HudState.LeftReserve, HudState.LeftTotalAmmo);
    _layout.Column(1);
    Label("Ammo");
    _layout.Indent();
    Label($"Light: {HudState.TotalLightAmmo}");
    Label($"Medium: {HudState.TotalMediumAmmo}");
    Label($"Heavy: {HudState.TotalHeavyAmmo}");
    _layout.Outdent();
    _layout.End();
  }

  private void DrawHand(string name, int ammo, int reserve, int total)
  {
    _layout.Space();
    Label(name);
    _layout.Indent();
    Label($"Loaded: {ammo}");
    Label($"Reserve: {reserve}");
    Label($"Total: {total}");
    _layout.Outdent();
  }

  private void Label(string text) => GUI.Label(_layout.GetNext(), text);
}
