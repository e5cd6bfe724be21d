/// <summary>
/// Nullable request fields for an award query: match and user ids, protocol version, user name,
/// real name and phone number.
/// </summary>
public class RequestGetAwardQuery : RequestQueryBase
{
	public int? matchId
	{
		get;
		set;
	}

	public string phoneNum
	{
		get;
		set;
	}

	public int? protocolVer
	{
		get;
		set;
	}

	public string realName
	{
		get;
		set;
	}

	public int? userId
	{
		get;
		set;
	}

	public string userName
	{
		get;
		set;
	}
}
