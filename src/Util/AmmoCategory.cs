namespace SpectatorHUD.Util;

/// <summary>
/// The ammunition classes the HUD totals; Unknown is a group outside the three.
/// </summary>
public enum AmmoCategory
{
  Unknown,
  Light,
  Medium,
  Heavy
}
