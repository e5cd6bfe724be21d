/// <summary>
/// Nullable query type and user id for a user query, plus paging.
/// </summary>
public class RequestUserQuery : RequestQueryBase
{
	public int? queryType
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
