/// <summary>
/// Nullable fields for one award rank record to upload: car id, level and paint, crash and N2O
/// counts, match id and time, protocol version, plus the player's user id, names and phone number.
/// </summary>
public class RequestUploadAwardRankRecode : RequestQueryBase
{
	public int? carId
	{
		get;
		set;
	}

	public int? carLevel
	{
		get;
		set;
	}

	public int? carPaint
	{
		get;
		set;
	}

	public int? crashCount
	{
		get;
		set;
	}

	public int? matchId
	{
		get;
		set;
	}

	public int? matchTime
	{
		get;
		set;
	}

	public int? n2oCount
	{
		get;
		set;
	}

	public string phoneNum
	{
		get;
		set;
	}

	public int? protocolVer
	{
		get;
		set;
	}

	public string realName
	{
		get;
		set;
	}

	public int? userId
	{
		get;
		set;
	}

	public string userName
	{
		get;
		set;
	}
}
