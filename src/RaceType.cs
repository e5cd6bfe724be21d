/// <summary>
/// Race mode of a level: 0 race for a top-three place, 1 time trial, 2 knockout for a top-two place.
/// </summary>
public class RaceType
{
	public const int RANK_NORMAL = 0;
	public const int RANK_HARD = 1;
	public const int RANK_REALISTIC = 2;

	private int mId;

	public RaceType(int id)
	{
		mId = id;
	}

	public int Id
	{
		get { return mId; }
	}

	// Mode names are texts 374 to 376, in the order of the ids.
	public string ModeName
	{
		get { return i18n.GetString(374 + mId); }
	}
}
