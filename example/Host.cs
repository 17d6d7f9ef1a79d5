/*
 * Runs the mod outside the game: Load finds the class that MelonInfo names in the assembly called
 * Mod, creates it, applies its Harmony patches and initializes it. Main then hands each input line
 * to Play. Play turns the line's words into a call on the game classes that the patches hook, then
 * calls the mod's OnGUI, so every line yields a frame. Load must run first, because Play calls
 * through the mod that Load sets. "load" must also come before other words, because it creates the
 * player health, inventory and dispenser that the other words read.
 */
using System.Reflection;
using HarmonyLib;
using Il2CppSLZ.Bonelab;
using Il2CppSLZ.Marrow;
using Il2CppSLZ.Marrow.Data;
using MelonLoader;
using UnityEngine;

namespace Example;

/// <summary>
/// Does the loader's part: loads the mod as the loader would, then plays game events typed as lines
/// and draws a frame of the mod's GUI after each.
/// </summary>
public static class Host
{
  /// <summary>
  /// Hand names also key the _guns map, so "grab right light" and "insert right 12" both reach the
  /// same gun.
  /// </summary>
  public static readonly Dictionary<string, Hand> Hands = new()
  {
    ["right"] = new Hand(Handedness.Right),
    ["left"] = new Hand(Handedness.Left)
  };

  private static readonly Dictionary<string, Gun> _guns = new();
  private static MelonMod _mod;
  private static Player_Health _playerHealth;
  private static Control_Gashapon _gashapon;

  public static void Main(string[] args)
  {
    Load();
    // A file named as the first argument replaces standard input.
    TextReader input = args.Length > 0 ? File.OpenText(args[0]) : Console.In;
    for (string line; (line = input.ReadLine()) != null;)
    {
      // Echoing the line first puts it above the labels its frame prints.
      Console.WriteLine("> " + line);
      Play(line);
    }
  }

  /// <summary>
  /// Creates the class that MelonInfo names, applies every Harmony patch in the mod's assembly and
  /// initializes the mod.
  /// </summary>
  public static void Load()
  {
    Assembly assembly = Assembly.Load("Mod");
    var info = assembly.GetCustomAttribute<MelonInfoAttribute>();
    _mod = (MelonMod)Activator.CreateInstance(info.Type);
    new Harmony(info.Name).PatchAll(assembly);
    // OnInitializeMelon registers LoadingSceneActivator with the class injector, and AddComponent
    // refuses that type until this has run.
    _mod.OnInitializeMelon();
  }

  /// <summary>
  /// Plays one line's game event, then draws a frame.
  /// </summary>
  public static void Play(string line)
  {
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    string word = words.FirstOrDefault();
    // A count needs a second word, so "5" alone is not counted; for "ammo light 5" the count is 5.
    bool counted = int.TryParse(words.LastOrDefault(), out int count) && words.Length > 1;
    // Picks the first inventory group whose key appears among the later words, so "grab right
    // light" picks light; before any level there is no inventory and the group stays null.
    AmmoGroup group = AmmoInventory.Instance?.ammoGroups.FirstOrDefault(g => words.Skip(1).Contains(g.KeyName));
    CartridgeData cartridge = group?.cartridges[0];
    // Guns are keyed by hand name, so words[1] is read as a hand here.
    Gun gun = words.Length > 1 ? _guns.GetValueOrDefault(words[1]) : null;
    switch (word)
    {
      case "load":
        LoadLevel();
        break;
      // Until a level has made _playerHealth, every word but load is turned away; an empty line
      // has a null word and falls to default.
      case not null when _playerHealth == null:
        Console.WriteLine("load a level first");
        break;
      case "avatar" when counted:
        _playerHealth.SetAvatar(new Avatar { maxHealth = count });
        break;
      case "machine" when counted:
        new HealthSetterMachine { player_Health = _playerHealth }.SET_HEALTH(count);
        break;
      case "damage" when counted:
        _playerHealth.TakeDamage(count);
        break;
      case "regen":
        // With the timer at 3, MoveNext returns true at 2 and at 1, then reaches 0, refills health
        // and ends the loop.
        var regen = new Player_Health._CoRegenHealth_d__78 { __4__this = _playerHealth, _timer_5__2 = 3 };
        while (regen.MoveNext()) { }
        break;
      case "ammo" when counted && group != null:
        AmmoInventory.Instance.AddCartridge(group, count);
        break;
      case "cartridge" when counted && group != null:
        AmmoInventory.Instance.AddCartridge(cartridge, count);
        break;
      case "grab" when group != null && Hands.TryGetValue(words[1], out Hand hand):
        // A new gun replaces whatever the map held for that hand, and it is given the group's only
        // cartridge.
        _guns[words[1]] = new Gun { defaultCartridge = cartridge };
        _guns[words[1]].Grab(hand);
        break;
      case "release" when gun != null:
        _guns.Remove(words[1]);
        gun.Release(Hands[words[1]]);
        break;
      case "insert" when counted && gun != null:
        gun.OnMagazineInserted(new Magazine(gun.defaultCartridge, count));
        break;
      case "eject" when gun != null:
        gun.OnMagazineRemoved();
        break;
      case "rack" when gun != null:
        gun.CompleteSlidePull();
        break;
      case "gashapon" when counted && group != null:
        _gashapon.InsertMagazine(new Magazine(cartridge, count));
        break;
      case "setup" when counted:
        _gashapon.SetupAmmo(count);
        break;
      case "monomat" when counted && group != null:
        new Control_MonoMatNew().InsertMagazine(new Magazine(cartridge, count));
        break;
      default:
        Console.WriteLine($"unknown word or missing number: {line}");
        break;
    }

    _mod.OnGUI();
  }

  /// <summary>
  /// A loading screen starts, the level's rig and inventory are made, and the screen goes away.
  /// </summary>
  private static void LoadLevel()
  {
    var loadingScene = new GameObject().AddComponent<LoadingScene>();
    // Start runs before the rig and inventory exist and Destroy runs after, so the OnDestroy of
    // any component on the loading screen sees the new level.
    loadingScene.Start();
    Player.RigManager = new RigManager();
    _playerHealth = new Player_Health { _rigManager = Player.RigManager };
    AmmoGroup[] groups = new[] { "light", "medium", "heavy", "special" }
      .Select(key => new AmmoGroup(key, new CartridgeData())).ToArray();
    // The constructor makes itself AmmoInventory.Instance, so the result need not be kept.
    new AmmoInventory(groups);
    // The dispenser gets light, medium and heavy but not special, so setup never changes special.
    _gashapon = new Control_Gashapon { ammoGroups = groups[..3] };
    // The old level's guns are dropped without a release.
    _guns.Clear();
    UnityEngine.Object.Destroy(loadingScene.gameObject);
  }
}
