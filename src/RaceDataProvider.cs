/*
 * Leaderboard source for a table: builds a paged record query for one level and an optional car,
 * sends it through OnlineController, and turns each returned record into seven cells: rank, avatar
 * and name, achievement badge, time, car name, nitro count and crash count.
 */
using UnityEngine;

public class RaceDataProvider : TableDataProvider
{
    public int levelId;
    public int? carId;

    public UIAtlas atlasAvatar;
    public UIAtlas atlasBarge;
    public UIAtlas atlasIcons;

    RequestRecordQuery request;

    protected override void CallServer(object request, Constant.VoidObjectDelegate callback)
    {
        OnlineController.Instance.ListRecords(request, callback);
    }

    /// <summary>
    /// Localized string ids of the column headers, in the same order as the columns filled by
    /// SetRowData.
    /// </summary>
    protected override int[] GetHeaderStrings()
    {
        return new int[] {
			295,
            296,
            297,
            307,
            308,
            309,
            310
        };
    }

    public override int GetRecordCount()
    {
        ResponseRecordQuery response = (ResponseRecordQuery)this.response;
        return response != null && response.recordList != null ? response.recordList.Count : 0;
    }

    /// <summary>
    /// Reuses one request object and refreshes its fields on every call; pages hold 8 rows and the
    /// user id comes from online settings.
    /// </summary>
    protected override RequestQueryBase GetRequest()
    {
        if (this.request == null)
        {
            this.request = new RequestRecordQuery();
        }
        this.request.carId = carId;
        this.request.levelId = levelId;
        this.request.pageSize = 8;
        this.request.userId = OnlineSettings.GetIntProperty("OL_USERID");

        return request;
    }

    public override CellData[] GetRowData(int row)
    {
        ResponseRecordQuery response = (ResponseRecordQuery)this.response;
        // row is an absolute row number, so the page offset is subtracted to index the current
        // page; e.g. row 10 with offset 8 reads the third record.
        EntityRecord record = response.recordList[row - this.response.pageOffset.Value];
        return SetRowData(row, record);
    }

    public CellData[] SetRowData(int row, EntityRecord record)
    {
        // The rank shown is row + 1 because rows are zero-based.
        SetColData(0, row + 1);
        SetColData(1, atlasAvatar, "Avatar_" + record.icon, record.name);
        ArchiveInfo archiveInfo = ArchiveInfoManager.GetArchivementBySkillPoint(record.skill.Value);
        SetColData(2, atlasBarge, archiveInfo.Icon, archiveInfo.ArchiveName);
        // t is divided by 100 before formatting, e.g. 12345 becomes 123.45.
        SetColData(3, Utils.ConvertTime2String(record.t.Value / 100f));
        CarInfo carInfo = CarInfoManager.GetCarInfoByGID(record.cid.Value);
        SetColData(4, carInfo.CarName);
        SetColData(5, atlasIcons, "IconN2O", record.n2o);
        SetColData(6, record.crash);
        return this.rowData;
    }
}
