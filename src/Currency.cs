/// <summary>
/// How a good is paid: real money through the pay plugin, coins, or nothing.
/// </summary>
public enum Currency
{
	RMB = 0,
	COIN = 1,
	NO_COST = 2
}
