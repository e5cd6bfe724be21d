/*
 * Response carrying a list of award rank items plus base fields.
 */
using System.Collections.Generic;

public class ResponseAwarkRankQuery : ResponseQueryBase
{
	public List<EntityAwardRankItem> rankList
	{
		get;
		set;
	}
}
