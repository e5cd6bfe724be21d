/// <summary>
/// Nullable race id and status returned for one updated record.
/// </summary>
public class ResponseRecordUpdate
{
	public int? raceId
	{
		get;
		set;
	}

	public int? status
	{
		get;
		set;
	}
}
