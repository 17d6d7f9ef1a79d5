/*
 * Wraps a cartridge together with its inventory group key and ammo category. Both are resolved
 * once, at construction, from HudState's AmmoInventory, and later comparisons read the stored
 * values.
 */
using Il2CppSLZ.Marrow.Data;

namespace SpectatorHUD.Util;

public class CartridgeContainer
{
  private readonly AmmoInventory _ammoInventory;

  public readonly AmmoCategory ammoCategory;

  public readonly CartridgeData cartridge;

  public readonly string groupKey;

  public CartridgeContainer(CartridgeData cartridgeData)
  {
    _ammoInventory = HudState.AmmoInventory;
    cartridge = cartridgeData;
    groupKey = _ammoInventory.GetGroupByCartridge(cartridgeData);
    ammoCategory = AmmoCategoryUtil.GetCategoryFromGroupKey(groupKey);
  }
}
