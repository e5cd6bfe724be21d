/// <summary>
/// What one purchase charges: the currency, the good's name and description (the toast shown on
/// success), the price (coins, or money in hundredths) and the pay point of the plugin. The good's
/// id and amount that callers pass are not kept: nothing reads them.
/// </summary>
public class BuyInfo
{
	public Currency Currency;
	public string Name;
	public string Desc;
	public int Price;
	public int PayPoint;

	public BuyInfo(Currency currency, int goodId, string name, int amount, int price, int payPoint)
	{
		Currency = currency;
		Name = name;
		Price = price;
		PayPoint = payPoint;
	}
}
