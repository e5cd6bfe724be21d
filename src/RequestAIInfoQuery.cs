/// <summary>
/// Nullable match, protocol and user fields for an AI info query.
/// </summary>
public class RequestAIInfoQuery : RequestQueryBase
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
