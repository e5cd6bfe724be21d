/// <summary>
/// One row of the richest-users list (userQuery).
/// </summary>
public class EntityUserInfo
{
	public string car { get; set; }
	public int? coin { get; set; }
	public int? icon { get; set; }
	public int? n2o { get; set; }
	public string name { get; set; }
	public int? paint { get; set; }
	public int? wealth { get; set; }
}
