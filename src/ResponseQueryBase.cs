/// <summary>
/// Nullable position, paging offset, status and total count inherited by derived responses.
/// </summary>
public class ResponseQueryBase
{
	public int? myPosition
	{
		get;
		set;
	}

	public int? pageOffset
	{
		get;
		set;
	}

	public int? status
	{
		get;
		set;
	}

	public int? totalCount
	{
		get;
		set;
	}
}
