public class PaymentSettings
{
	/// <summary>
	/// Store product id of each pay point; restored purchases come back as these ids.
	/// </summary>
	public static string[] PayPointInfo_APPSTORE = {
		"pay00", "pay01", "pay02", "pay03", "pay04", "pay05", "pay06", "pay07", "pay08", "pay09", "pay10",
		"pay11", "pay12", "pay13", "pay14", "pay15", "pay16", "pay17", "pay18", "pay19", "pay20", "pay21"
	};

	/// <summary>
	/// Pay point of a shop good paid with money, or -1 for goods that have none.
	/// </summary>
	public static int GetPayPointFromBuyID(int buyId)
	{
		switch (buyId)
		{
		case 0:
		case 1:
		case 2:
			return buyId;
		case 3:
			return 4;
		case 4:
			return 5;
		case 5:
			return 3;
		case 73:
			return 16;
		default:
			return -1;
		}
	}
}
