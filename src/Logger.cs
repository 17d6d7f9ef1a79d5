using MelonLoader;

namespace SpectatorHUD;

/// <summary>
/// Writes the mod's messages through the loader's logger.
/// </summary>
public static class Logger
{
  public static void Debug(string message) => MelonLogger.Msg(message);
}
