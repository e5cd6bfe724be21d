/// <summary>
/// Nullable car, level and user ids for a record query, plus paging.
/// </summary>
public class RequestRecordQuery : RequestQueryBase
{
	public int? carId
	{
		get;
		set;
	}

	public int? levelId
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
