/*
 * Response carrying award result entries and a record path string.
 */
using System.Collections.Generic;

public class ResponseAwardRankRecode : ResponseQueryBase
{
	public List<EntityAwardRankResult> awardList
	{
		get;
		set;
	}

	public string recordPath
	{
		get;
		set;
	}
}
