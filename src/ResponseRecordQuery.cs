/*
 * Response carrying a list of records plus base status and paging.
 */
using System.Collections.Generic;

public class ResponseRecordQuery : ResponseQueryBase
{
	public List<EntityRecord> recordList
	{
		get;
		set;
	}
}
