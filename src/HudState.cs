using SpectatorHUD.Util;

namespace SpectatorHUD;

/// <summary>
/// The figures the HUD draws, kept current by the Harmony patches, and the level's objects they are
/// read from.
/// </summary>
public static class HudState
{
  public const string LightAmmoKey = "light";
  public const string MediumAmmoKey = "medium";
  public const string HeavyAmmoKey = "heavy";

  public static RigManager RigManager;
  public static AmmoInventory AmmoInventory;

  public static Gun RightGun;
  public static Gun LeftGun;
  public static CartridgeContainer RightDefaultCartridge;
  public static CartridgeContainer LeftDefaultCartridge;

  public static int RightAmmo;
  public static int LeftAmmo;
  public static int RightReserve;
  public static int LeftReserve;
  public static int RightTotalAmmo;
  public static int LeftTotalAmmo;

  public static int TotalLightAmmo;
  public static int TotalMediumAmmo;
  public static int TotalHeavyAmmo;

  public static float Health;
  public static float MaxHealth;
  public static float HealthPercentage;
}
