/*
 * Response carrying a list of user info entries plus base fields.
 */
using System.Collections.Generic;

public class ResponseUserQuery : ResponseQueryBase
{
	public List<EntityUserInfo> userList
	{
		get;
		set;
	}
}
