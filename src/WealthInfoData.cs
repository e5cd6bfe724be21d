/// <summary>
/// A fixed table of wealth values per good. WealthManager searches it from the end by goodID or
/// GID, and a good that is not listed counts as 0. UpdateWealth multiplies the coin count by the
/// goodID 0 entry and the N2O count by the goodID 3 entry.
/// </summary>
public class WealthInfoData
{
	public static readonly WealthInfo[] datas = new WealthInfo[24]
	{
		new WealthInfo(0, 40001, 1),
		new WealthInfo(3, 40004, 2000),
		new WealthInfo(6, 40007, 0),
		new WealthInfo(7, 40008, 30000),
		new WealthInfo(8, 40009, 100000),
		new WealthInfo(9, 40010, 200000),
		new WealthInfo(10, 40012, 250000),
		new WealthInfo(11, 40011, 280000),
		new WealthInfo(12, 40013, 300000),
		new WealthInfo(13, 40017, 350000),
		new WealthInfo(14, 40014, 400000),
		new WealthInfo(15, 40015, 450000),
		new WealthInfo(16, 40016, 480000),
		new WealthInfo(17, 40018, 500000),
		new WealthInfo(18, 40019, 600000),
		new WealthInfo(19, 40020, 700000),
		new WealthInfo(20, 40021, 800000),
		new WealthInfo(21, 40022, 1000000),
		new WealthInfo(47, 40048, 0),
		new WealthInfo(48, 40049, 20000),
		new WealthInfo(49, 40050, 30000),
		new WealthInfo(50, 40051, 100000),
		new WealthInfo(51, 40052, 200000),
		new WealthInfo(52, 40053, 500000)
	};
}
