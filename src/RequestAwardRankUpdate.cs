/// <summary>
/// Pairs an award rank query with a user update in one request.
/// </summary>
public class RequestAwardRankUpdate : RequestQueryBase
{
	public RequestAwardRankQuery matchQueryReq
	{
		get;
		set;
	}

	public RequestUserUpdate userUpdateReq
	{
		get;
		set;
	}
}
