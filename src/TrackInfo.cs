/// <summary>
/// The track a level is raced on: the scene that holds it, its name and picture, and its nitro
/// pickups (distance along the road, and a string of L, C or R per pickup at that distance).
/// </summary>
public class TrackInfo
{
	private string mModelName;
	private int mTrackNameId;
	private string mTrackPic;
	private int[] mN2OPoints;
	private string[] mN2OCounts;

	public TrackInfo(string modelName, int trackNameId, string trackPic, int[] n2oPoints, string[] n2oCounts)
	{
		mModelName = modelName;
		mTrackNameId = trackNameId;
		mTrackPic = trackPic;
		mN2OPoints = n2oPoints;
		mN2OCounts = n2oCounts;
	}

	public string ModelName { get { return mModelName; } }

	public string TrackName { get { return i18n.GetString(mTrackNameId); } }

	public string TrackPic { get { return mTrackPic; } }

	public int[] N2OPoints { get { return mN2OPoints; } }

	public string[] N2OCounts { get { return mN2OCounts; } }
}
