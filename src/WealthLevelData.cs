/// <summary>
/// Ten wealth tiers in ascending wealthBegin order, each with an id equal to its array index, and
/// FORTUNE_1 to FORTUNE_10 naming those indexes. WealthManager picks the highest tier whose
/// wealthBegin is at or below the wealth, so 120000 falls in tier 2.
/// </summary>
public class WealthLevelData
{
	public const int FORTUNE_1 = 0;

	public const int FORTUNE_2 = 1;

	public const int FORTUNE_3 = 2;

	public const int FORTUNE_4 = 3;

	public const int FORTUNE_5 = 4;

	public const int FORTUNE_6 = 5;

	public const int FORTUNE_7 = 6;

	public const int FORTUNE_8 = 7;

	public const int FORTUNE_9 = 8;

	public const int FORTUNE_10 = 9;

	public const int _ID_MAX = 10;

	public static readonly WealthLevel[] datas = new WealthLevel[10]
	{
		new WealthLevel(0, 51001, 564, 0, 1f),
		new WealthLevel(1, 51002, 565, 30000, 1.5f),
		new WealthLevel(2, 51003, 566, 100000, 2f),
		new WealthLevel(3, 51004, 567, 300000, 2.5f),
		new WealthLevel(4, 51005, 568, 500000, 3f),
		new WealthLevel(5, 51006, 569, 1000000, 3.5f),
		new WealthLevel(6, 51007, 570, 1500000, 4f),
		new WealthLevel(7, 51008, 571, 3000000, 4.5f),
		new WealthLevel(8, 51009, 572, 5000000, 5f),
		new WealthLevel(9, 51010, 573, 7000000, 7f)
	};
}
