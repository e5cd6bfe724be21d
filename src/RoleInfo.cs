/// <summary>
/// The person behind an opponent's car; only the name is kept.
/// </summary>
public class RoleInfo
{
	protected string mName;
}
