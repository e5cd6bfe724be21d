/// <summary>
/// Optional paging offset and size inherited by the derived query requests.
/// </summary>
public class RequestQueryBase
{
	public int? pageOffset
	{
		get;
		set;
	}

	public int? pageSize
	{
		get;
		set;
	}
}
