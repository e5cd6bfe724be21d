/// <summary>
/// A level record: level (lid), car (cid), time in hundredths (t), nitro and crash counts.
/// </summary>
public class EntityRecord
{
	public int? lid { get; set; }
	public int? cid { get; set; }
	public int? crash { get; set; }
	public int? icon { get; set; }
	public int? n2o { get; set; }
	public string name { get; set; }
	public int? skill { get; set; }
	public int? t { get; set; }
}
