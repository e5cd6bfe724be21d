/// <summary>
/// What one purchase charges: the currency, the good, its name and description (the toast shown on
/// success), the amount, the price (coins, or money in hundredths) and the pay point of the plugin.
/// </summary>
public class BuyInfo
{
	public Currency Currency;
	public int GoodId;
	public string Name;
	public string Desc;
	public int Amount;
	public int Price;
	public int PayPoint;

	public BuyInfo(Currency currency, int goodId, string name, int amount, int price, int payPoint)
	{
		Currency = currency;
		GoodId = goodId;
		Name = name;
		Amount = amount;
		Price = price;
		PayPoint = payPoint;
	}
}
