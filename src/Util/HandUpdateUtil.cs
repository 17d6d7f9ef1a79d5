using SpectatorHUD.Extensions;

namespace SpectatorHUD.Util;

public static class HandUpdateUtil
{
  /// <summary>
  /// Binds a hand to the gun it now holds and reads that gun's figures; a null gun empties the hand.
  /// </summary>
  public static void SetHand(Handedness handedness, Gun gun)
  {
    CartridgeContainer cartridge = gun == null ? null : new CartridgeContainer(gun.defaultCartridge);
    int ammo = gun?.GetAmmoCount() ?? 0;
    int total = gun == null ? 0 : HudState.AmmoInventory.GetTotalAmmoForGun(gun);
    if (handedness == Handedness.Right)
    {
      HudState.RightGun = gun;
      HudState.RightDefaultCartridge = cartridge;
      HudState.RightAmmo = ammo;
      HudState.RightTotalAmmo = total;
      HudState.RightReserve = total - ammo;
    }
    else
    {
      HudState.LeftGun = gun;
      HudState.LeftDefaultCartridge = cartridge;
      HudState.LeftAmmo = ammo;
      HudState.LeftTotalAmmo = total;
      HudState.LeftReserve = total - ammo;
    }
  }
}
