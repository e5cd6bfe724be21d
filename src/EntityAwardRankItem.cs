/// <summary>
/// One row of a match's ranking (matchRank); replaySize is the byte count of the replay file.
/// </summary>
public class EntityAwardRankItem
{
	public int? carId { get; set; }
	public int? crashCount { get; set; }
	public int? matchTime { get; set; }
	public int? n2oCount { get; set; }
	public string replayFile { get; set; }
	public int? replaySize { get; set; }
	public int? skillPoint { get; set; }
	public int? userIcon { get; set; }
	public string userName { get; set; }
}
