/*
 * Award rank response: a match list plus a nullable current date.
 */
using System.Collections.Generic;

public class ResponseAwardRank : ResponseQueryBase
{
	public long? curDate
	{
		get;
		set;
	}

	public List<EntityAwardRank> matchList
	{
		get;
		set;
	}
}
