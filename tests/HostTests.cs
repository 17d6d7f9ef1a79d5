/*
 * Tests the mod end to end through Host, which loads it once. Each test plays lines that begin
 * with load, because host, inventory and HUD state are static and carry over between tests. Each
 * then checks HudState fields or a captured frame against figures traced through the game classes.
 */
using Example;
using Il2CppSLZ.Marrow;
using SpectatorHUD;

namespace Tests;

/// <summary>
/// Plays game events through the example's host, which loads the mod as the loader does, and reads
/// the figures the patches keep.
/// </summary>
public class HostTests
{
  /// <summary>
  /// A static constructor runs once, so the mod is created and patched once however many tests run.
  /// </summary>
  static HostTests() => Host.Load();

  private static void Play(params string[] lines)
  {
    foreach (string line in lines) Host.Play(line);
  }

  /// <summary>
  /// Plays the lines and returns what the stand-in GUI printed for the last one's frame.
  /// </summary>
  private static string LastFrame(params string[] lines)
  {
    Play(lines[..^1]);
    TextWriter console = Console.Out;
    var frame = new StringWriter();
    // Only the last line's frame goes into the writer; earlier lines print to the real console.
    Console.SetOut(frame);
    Host.Play(lines[^1]);
    Console.SetOut(console);
    return frame.ToString();
  }

  [Fact]
  public void LoadingALevelBindsItsRigAndInventoryAndEmptiesTheHands()
  {
    Play("load", "ammo light 5", "grab right light", "load");

    Assert.Same(Player.RigManager, HudState.RigManager);
    Assert.Same(AmmoInventory.Instance, HudState.AmmoInventory);
    // The second load made a new inventory, so the 5 light rounds no longer count.
    Assert.Equal(0, HudState.TotalLightAmmo);
    Assert.Null(HudState.RightGun);
  }

  [Fact]
  public void HealthFollowsTheAvatarTheMachineAndRegeneration()
  {
    Play("load", "avatar 100", "machine 200");
    // The avatar sets 100 of 100; the machine raises the maximum to 200, giving 100 / 200 = 0.5.
    Assert.Equal(0.5f, HudState.HealthPercentage);

    Play("damage 50", "regen");
    // The damage leaves 150, and regen runs to its end and refills to 200.
    Assert.Equal(200f, HudState.Health);
    Assert.Equal(1f, HudState.HealthPercentage);
  }

  [Fact]
  public void EachHandFollowsItsGun()
  {
    Play("load", "ammo light 60", "grab right light", "insert right 12", "rack right");
    // The rack chambers one of the 12 rounds, leaving 11 + 1 = 12 loaded and 60 - 12 = 48 in
    // reserve.
    Assert.Equal((12, 48, 60), (HudState.RightAmmo, HudState.RightReserve, HudState.RightTotalAmmo));

    Play("grab left light", "eject right");
    // Ejecting keeps the chambered round: 1 loaded and 59 in reserve.
    Assert.Equal((1, 59), (HudState.RightAmmo, HudState.RightReserve));
    Assert.Equal((0, 60), (HudState.LeftAmmo, HudState.LeftTotalAmmo));

    Play("release right");
    Assert.Null(HudState.RightGun);
    Assert.Equal((0, 0, 0), (HudState.RightAmmo, HudState.RightReserve, HudState.RightTotalAmmo));
  }

  [Fact]
  public void TheDispensersChangeTheTotals()
  {
    Play("load", "grab right light", "setup 20", "gashapon light 10", "monomat heavy 5");

    // Setup gives each of the three classes 20; the gashapon adds 10 light rounds and the monomat
    // adds 5 heavy.
    Assert.Equal((30, 20, 25), (HudState.TotalLightAmmo, HudState.TotalMediumAmmo, HudState.TotalHeavyAmmo));
    Assert.Equal((30, 30), (HudState.RightTotalAmmo, HudState.RightReserve));
  }

  [Fact]
  public void HealthIgnoresOtherRigsAndARunningTimer()
  {
    Play("load", "avatar 100");
    // Another rig's avatar, and a regen coroutine stopped after one step with its timer at 2, must
    // leave the HUD at 100 / 100.
    new Player_Health { _rigManager = new RigManager() }.SetAvatar(new Avatar { maxHealth = 50 });
    var regen = new Player_Health._CoRegenHealth_d__78 { __4__this = new Player_Health(), _timer_5__2 = 3 };
    regen.MoveNext();
    Assert.Equal((100f, 100f), (HudState.Health, HudState.MaxHealth));
  }

  [Fact]
  public void AddedAmmoUpdatesAHandItsClassOnlyOrNothing()
  {
    Play("load", "grab right light", "ammo light 30", "cartridge light 10");
    Assert.Equal((40, 40, 40), (HudState.RightTotalAmmo, HudState.RightReserve, HudState.TotalLightAmmo));

    Play("cartridge medium 20", "ammo heavy 7", "ammo special 5", "cartridge special 5");
    // The special rounds, 10 in all, belong to no class and change none of the three totals.
    Assert.Equal((40, 20, 7), (HudState.TotalLightAmmo, HudState.TotalMediumAmmo, HudState.TotalHeavyAmmo));
    Assert.Equal(40, HudState.RightTotalAmmo);
  }

  [Fact]
  public void SetupCountsTheOwnCartridgeOfAHandOutsideTheClasses()
  {
    Play("load", "cartridge special 4", "grab right special", "setup 20");

    Assert.Equal((4, 4), (HudState.RightTotalAmmo, HudState.RightReserve));
  }

  [Fact]
  public void AGunInBothHandsUpdatesOneHandAndASharedCartridgeBoth()
  {
    Play("load", "grab right light", "ammo light 30", "insert right 10");
    // Grabbing directly keeps the gun out of the host's map, so the left hand holds the right
    // hand's gun with its 10 rounds.
    HudState.RightGun.Grab(Host.Hands["left"]);
    Play("rack right", "rack right");
    // The first rack gives 9 + 1 loaded and the second 8 + 1; only the right hand is expected to
    // follow.
    Assert.Equal((9, 10), (HudState.RightAmmo, HudState.LeftAmmo));

    Play("load", "grab right light", "grab left light", "cartridge light 3");
    Assert.Equal((3, 3), (HudState.RightReserve, HudState.LeftReserve));
    Play("ammo light 4");
    Assert.Equal((7, 7), (HudState.RightTotalAmmo, HudState.LeftTotalAmmo));
    Play("monomat light 5");
    // 3 + 4 + 5 = 12 for both hands and for the light class.
    Assert.Equal((12, 12, 12), (HudState.RightTotalAmmo, HudState.LeftTotalAmmo, HudState.TotalLightAmmo));
  }

  [Fact]
  public void AFrameDrawsTheFiguresDownTwoColumns()
  {
    string frame = LastFrame("load", "avatar 100", "ammo light 60", "grab right light", "insert right 12");

    // These positions pin the layout: health at the origin, the right hand's rows below it, and
    // the class totals in the second column.
    Assert.Contains("[10, 10] Health: 100 / 100 (100%)", frame);
    Assert.Contains("[25, 64] Loaded: 12", frame);
    Assert.Contains("[25, 86] Reserve: 48", frame);
    Assert.Contains("[235, 32] Light: 60", frame);
  }

  [Fact]
  public void AfterDyingBelowZeroTheHudShowsZero()
  {
    // Damage of 130 leaves health at -30, which the HUD is expected to show as 0.
    Assert.Contains("Health: 0 / 100 (0%)", LastFrame("load", "avatar 100", "damage 130"));
  }
}
