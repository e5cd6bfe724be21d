/*
 * Supplies rows for a match ranking table. GetRequest builds or reuses one RequestMatchRank for
 * the current award-rank match, and CallServer sends it through OnlineController. The reply is
 * then read from the inherited response field as ResponseAwarkRankQuery. GetRecordCount,
 * GetRowData and NeedClick use its rank list, translating absolute row numbers by pageOffset, and
 * SetRowData fills the eight columns of one row.
 */
using UnityEngine;

public class MatchDataProvider : TableDataProvider {

    public UIAtlas atlasAvatar;
    public UIAtlas atlasBarge;
    public UIAtlas atlasIcons;
    public UIAtlas atlasMatch;

    private RequestMatchRank request = null;
	
	public MatchDataProvider() : base()
	{
		
	}

    protected override void CallServer(object request, Constant.VoidObjectDelegate callback)
    {
        OnlineController.Instance.ListMatchRank(request, callback);
    }

    public override void DelClick(GameObject go)
    {
        // The waiting indicator is shown before the base click handling runs.
        ShowWaiting(true);
        base.DelClick(go);
    }
	
	protected override int[] GetHeaderStrings ()
	{
		// Eight header string ids, one for each column that SetRowData fills.
		return new int[]{
			295 , 296 ,
			297 , 307 ,
			308 , 309, 
			310 ,
			43 
		};
	}
	
	public override int GetRecordCount ()
	{
		ResponseAwarkRankQuery resp = (ResponseAwarkRankQuery)response;
        if (resp != null && resp.rankList != null)
		{
			return resp.rankList.Count;
		}
		return 0;
	}

    protected override RequestQueryBase GetRequest()
    {
        if (request == null)
        {
            // Created once and reused; its fields are refreshed on every call so each query uses
            // the current match, protocol version and user.
            request = new RequestMatchRank();
        }

        request.matchId = AwardRankManager.CurrentEntity.matchId;
        request.protocolVer = GameSettings.ProtocolVer;
        request.userId = OnlineSettings.GetIntProperty("OL_USERID");
        return request;
    }

    public ResponseAwarkRankQuery GetResponse()
    {
        return (ResponseAwarkRankQuery)response;
    }
	
	public override CellData[] GetRowData (int row)
	{
		ResponseAwarkRankQuery resp = (ResponseAwarkRankQuery)response;
        // row is absolute, so subtracting pageOffset gives the index within the current page; for
        // example, row 25 with offset 20 reads rankList[5].
        EntityAwardRankItem awardRank = resp.rankList[row - response.pageOffset.Value];

		return SetRowData(row, awardRank);
	}

    public override bool NeedClick(int index)
    {
        ResponseAwarkRankQuery resp = GetResponse();
        // index is absolute, as in GetRowData.
        index -= resp == null ? 0 : resp.pageOffset.Value;
        // Returns false when there is no response or list, or the index falls outside the page. A
        // row is clickable only when it has a non-empty replayFile.
        if (resp == null || resp.rankList == null || index < 0 || index >= resp.rankList.Count)
        {
            return false;
        }

        return !string.IsNullOrEmpty(resp.rankList[index].replayFile);
    }

	public CellData[] SetRowData(int row, EntityAwardRankItem record)
	{
		// Column 0 shows a 1-based rank, so row 0 displays 1.
		SetColData(0, row + 1);
        SetColData(1, atlasAvatar, "Avatar_" + record.userIcon, record.userName);

        ArchiveInfo archive = ArchiveInfoManager.GetArchivementBySkillPoint(record.skillPoint.Value);
        SetColData(2, archive.ArchiveName);
        // matchTime is divided by 100 before formatting, so 12345 is passed as 123.45.
        SetColData(3, Utils.ConvertTime2String(record.matchTime.Value/100.0f));
        CarInfo car = CarInfoManager.GetCarInfoByGID(record.carId.Value);
        SetColData(4, car.CarName);
        SetColData(5, atlasIcons , "IconN2O" , record.n2oCount);
        SetColData(6, record.crashCount);

        SetColData(7, atlasMatch, "btn_replay", string.Empty);
        return rowData;
	}

}
