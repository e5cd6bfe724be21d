/// <summary>
/// One opponent of an award-rank match, as the server sends it (matchStart).
/// </summary>
public class EntityAwardRankAIInfo
{
	public string aiName { get; set; }
	public int? carId { get; set; }
	public int? carLevel { get; set; }
	public int? carPaint { get; set; }
	public int? crashCount { get; set; }
	public int? n2oCount { get; set; }
}
