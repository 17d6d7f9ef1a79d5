namespace SpectatorHUD.Extensions;

public static class AmmoExtensions
{
  /// <summary>
  /// The rounds loaded in the gun: its magazine's rounds plus a chambered round.
  /// </summary>
  public static int GetAmmoCount(this Gun gun) =>
    (gun.magazine?.magazineState.ammoCount ?? 0) + (gun.chambered ? 1 : 0);

  /// <summary>
  /// The inventory's count for the gun's cartridge.
  /// </summary>
  public static int GetTotalAmmoForGun(this AmmoInventory ammoInventory, Gun gun) =>
    ammoInventory.GetCartridgeCount(gun.defaultCartridge);
}
