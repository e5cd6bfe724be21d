/// <summary>
/// Pairs an award rank response with a user update response.
/// </summary>
public class ResponseAwardRankUpdate : ResponseQueryBase
{
	public ResponseAwardRank matchQueryRsp
	{
		get;
		set;
	}

	public ResponseUserUpdate userUpdateRsp
	{
		get;
		set;
	}
}
