/*
 * Five command-line switch kinds, numbered explicitly from 0 to 4.
 */
namespace SevenZip.CommandLineParser
{
	public enum SwitchType
	{
		Simple = 0,
		PostMinus = 1,
		LimitedPostString = 2,
		UnLimitedPostString = 3,
		PostChar = 4
	}
}
