/// <summary>
/// Nullable match, protocol and user fields for a match rank request.
/// </summary>
public class RequestMatchRank : RequestQueryBase
{
	public int? matchId
	{
		get;
		set;
	}

	public int? protocolVer
	{
		get;
		set;
	}

	public int? userId
	{
		get;
		set;
	}
}
