/// <summary>
/// Pairs a good's id and GID with its wealth value per unit.
/// </summary>
public class WealthInfo
{
	public int goodID;

	public int GID;

	public int wealth;

	public WealthInfo(int goodID, int GID, int wealth)
	{
		this.goodID = goodID;
		this.GID = GID;
		this.wealth = wealth;
	}
}
