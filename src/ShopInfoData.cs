using ShopType = ShopInfoManager.ShopType;

public class ShopInfoData
{
	/// <summary>
	/// Each good sits at the index of its id (datas[73] is the first gift pack); other indexes are
	/// null. Coin and N2O packs 0 and 3 are also the price references of the gift dialog.
	/// </summary>
	public static readonly ShopInfo[] datas = ById(
		new ShopInfo(0, ShopType.SHOP_COIN, 700, 711, 710, 6000, 0, Currency.RMB, 600, null),
		new ShopInfo(1, ShopType.SHOP_COIN, 701, 711, 710, 15000, 0, Currency.RMB, 1200, null),
		new ShopInfo(2, ShopType.SHOP_COIN, 702, 711, 710, 40000, 0, Currency.RMB, 3000, null),
		new ShopInfo(3, ShopType.SHOP_N2O, 703, 712, 710, 10, 0, Currency.RMB, 600, null),
		new ShopInfo(4, ShopType.SHOP_N2O, 704, 712, 710, 30, 0, Currency.RMB, 1500, null),
		new ShopInfo(5, ShopType.SHOP_N2O, 705, 712, 710, 60, 0, Currency.RMB, 3000, null),
		new ShopInfo(47, ShopType.SHOP_PAINT, 720, 721, 721, 0, 0, Currency.NO_COST, 0, null),
		new ShopInfo(48, ShopType.SHOP_PAINT, 720, 721, 721, 0, 0, Currency.COIN, 3000, null),
		new ShopInfo(49, ShopType.SHOP_PAINT, 720, 721, 721, 0, 0, Currency.COIN, 6000, null),
		new ShopInfo(60, ShopType.SHOP_TICKET, 722, 723, 723, 1, 0, Currency.COIN, 500, null),
		new ShopInfo(73, ShopType.SHOP_GIFT, 507, 508, 509, 20000, 20, Currency.RMB, 600, 3f)
	);

	private static ShopInfo[] ById(params ShopInfo[] infos)
	{
		ShopInfo[] byId = new ShopInfo[infos[infos.Length - 1].Id + 1];
		foreach (ShopInfo info in infos)
			byId[info.Id] = info;
		return byId;
	}
}
