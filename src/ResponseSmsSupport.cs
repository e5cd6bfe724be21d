/// <summary>
/// Nullable status plus a flag saying whether SMS is supported.
/// </summary>
public class ResponseSmsSupport
{
	public int? status
	{
		get;
		set;
	}

	public bool support
	{
		get;
		set;
	}
}
