/// <summary>
/// Nullable protocol, user and channel fields for an award rank query.
/// </summary>
public class RequestAwardRankQuery : RequestQueryBase
{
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

	public int? wmChannel
	{
		get;
		set;
	}
}
