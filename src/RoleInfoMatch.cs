/// <summary>
/// An award-rank opponent's person, named by the server.
/// </summary>
public class RoleInfoMatch : RoleInfo
{
	public void SetName(string name)
	{
		mName = name;
	}
}
