/// <summary>
/// Nullable status and user id returned for a user update.
/// </summary>
public class ResponseUserUpdate
{
	public int? status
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
