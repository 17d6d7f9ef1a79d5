namespace SpectatorHUD.Util;

public static class AmmoCategoryUtil
{
  /// <summary>
  /// Each of the three HudState keys gives its class; any other key is Unknown.
  /// </summary>
  public static AmmoCategory GetCategoryFromGroupKey(string groupKey) => groupKey switch
  {
    HudState.LightAmmoKey => AmmoCategory.Light,
    HudState.MediumAmmoKey => AmmoCategory.Medium,
    HudState.HeavyAmmoKey => AmmoCategory.Heavy,
    _ => AmmoCategory.Unknown
  };
}
