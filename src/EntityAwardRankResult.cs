/// <summary>
/// A prize of a match: the place that wins it and its description.
/// </summary>
public class EntityAwardRankResult
{
	public int? rank { get; set; }
	public string award { get; set; }
}
