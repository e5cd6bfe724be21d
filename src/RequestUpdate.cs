/// <summary>
/// Bundles record entries and a user update into one update request.
/// </summary>
public class RequestUpdate
{
	public EntityRecord[] records
	{
		get;
		set;
	}

	public RequestUserUpdate user
	{
		get;
		set;
	}
}
