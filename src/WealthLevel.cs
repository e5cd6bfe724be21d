/// <summary>
/// A wealth tier: its index, GID, name string id resolved by GetWealthName, starting wealth and
/// multiplier.
/// </summary>
public class WealthLevel
{
	public int id;

	public int GID;

	public int name;

	public int wealthBegin;

	public float multiples;

	public WealthLevel(int id, int GID, int name, int wealthBegin, float multiples)
	{
		this.id = id;
		this.GID = GID;
		this.name = name;
		this.wealthBegin = wealthBegin;
		this.multiples = multiples;
	}

	public string GetWealthName()
	{
		return i18n.GetString(name);
	}
}
