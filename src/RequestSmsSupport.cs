/// <summary>
/// Nullable plugin ids, IMSI and protocol version for an SMS support request.
/// </summary>
public class RequestSmsSupport
{
	public int? activePluginId
	{
		get;
		set;
	}

	public string imsi
	{
		get;
		set;
	}

	public int? pluginId
	{
		get;
		set;
	}

	public int? protocolVer
	{
		get;
		set;
	}
}
