/*
 * Fills a table of users by wealth through TableDataProvider. It asks OnlineController.ListUsers
 * for pages of eight users and turns each returned user into eight cells.
 */
using System.Collections.Generic;

public class WealthDataProvider : TableDataProvider
{
	public UIAtlas atlasAvatar;

	public UIAtlas atlasBarge;

	public UIAtlas atlasIcons;

	private RequestUserQuery request;

	protected override void CallServer(object request, Constant.VoidObjectDelegate callback)
	{
		OnlineController.Instance.ListUsers(request, callback);
	}

	protected override int[] GetHeaderStrings()
	{
		return new int[8] { 295, 296, 301, 302, 303, 304, 305, 306 };
	}

	public override int GetRecordCount()
	{
		ResponseUserQuery responseUserQuery = (ResponseUserQuery)response;
		// Returns 0 until a response holding a user list arrives.
		if (responseUserQuery != null && responseUserQuery.userList != null)
		{
			return responseUserQuery.userList.Count;
		}
		return 0;
	}

	protected override RequestQueryBase GetRequest()
	{
		// One request object is reused, and its fields are rewritten before each call.
		if (request == null)
		{
			request = new RequestUserQuery();
		}
		request.queryType = 2;
		request.pageSize = 8;
		request.userId = OnlineSettings.GetIntProperty("OL_USERID");
		return request;
	}

	public override CellData[] GetRowData(int row)
	{
		ResponseUserQuery responseUserQuery = (ResponseUserQuery)response;
		// Rows are absolute, so the page offset is subtracted: row 17 with offset 16 reads the
		// user at index 1.
		EntityUserInfo userInfo = responseUserQuery.userList[row - response.pageOffset.Value];
		return SetRowData(row, userInfo);
	}

	public CellData[] SetRowData(int row, EntityUserInfo userInfo)
	{
		// The rank shown starts at 1: row 0 shows 1.
		SetColData(0, row + 1);
		SetColData(1, atlasAvatar, "Avatar_" + userInfo.icon, userInfo.name);
		string wealthName = WealthManager.GetWealthLevel(userInfo.wealth.Value).GetWealthName();
		SetColData(2, wealthName);
		SetColData(3, FormatLargeNumber(userInfo.wealth));
		SetColData(4, atlasAvatar, "Avatar_9", userInfo.car);
		// A paint count equal to MAX_PAINT_COUNT shows a localized string instead of the number.
		if (userInfo.paint == OnlineSettings.MAX_PAINT_COUNT)
		{
			SetColData(5, i18n.GetString(326));
		}
		else
		{
			SetColData(5, userInfo.paint);
		}
		SetColData(6, atlasIcons, "IconN2O", userInfo.n2o);
		SetColData(7, atlasIcons, "IconCoin", FormatLargeNumber(userInfo.coin));
		return rowData;
	}
}
