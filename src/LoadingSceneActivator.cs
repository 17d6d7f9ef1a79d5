using SpectatorHUD.Util;
using UnityEngine;

namespace SpectatorHUD;

/// <summary>
/// Added to each loading screen; when the screen goes away, binds HudState to the new level.
/// </summary>
public class LoadingSceneActivator : MonoBehaviour
{
  public LoadingSceneActivator(IntPtr ptr) : base(ptr) { }

  /// <summary>
  /// Binds the player's rig and the level's inventory, reads the three class totals, and empties both
  /// hands, since the old level's guns are gone.
  /// </summary>
  private void OnDestroy()
  {
    HudState.RigManager = Player.RigManager;
    HudState.AmmoInventory = AmmoInventory.Instance;
    HudState.TotalLightAmmo = HudState.AmmoInventory.GetCartridgeCount(HudState.LightAmmoKey);
    HudState.TotalMediumAmmo = HudState.AmmoInventory.GetCartridgeCount(HudState.MediumAmmoKey);
    HudState.TotalHeavyAmmo = HudState.AmmoInventory.GetCartridgeCount(HudState.HeavyAmmoKey);
    HandUpdateUtil.SetHand(Handedness.Right, null);
    HandUpdateUtil.SetHand(Handedness.Left, null);
  }
}
