/// <summary>
/// Update response: per-record results, an overall status and the user result.
/// </summary>
public class ResponseUpdate
{
	public ResponseRecordUpdate[] records
	{
		get;
		set;
	}

	public int? status
	{
		get;
		set;
	}

	public ResponseUserUpdate user
	{
		get;
		set;
	}
}
