// Stand-in for the game's ammunition data: cartridges and the ammo groups they belong to.
namespace Il2CppSLZ.Marrow.Data;

public class CartridgeData { }

public class AmmoGroup
{
  public readonly string KeyName;
  public readonly CartridgeData[] cartridges;

  public AmmoGroup(string keyName, params CartridgeData[] cartridges)
  {
    KeyName = keyName;
    this.cartridges = cartridges;
  }
}
