/*
 * Tile for one level in a three-column level grid.
 */
using UnityEngine;

public class NewItemLevelWidget : AbstractWidget
{
    private static Color COLOR_NEW = new Color(0, 1, 1);
    private static Color COLOR_SPECIAL = new Color(1, 1, 0, 0.8f);
    public UISprite imgForeground;
    public GameObject panelStars;
    public UISprite[] stars;
    public UISprite imgLock;
    public UISprite imgSelected;
    public UILabel labelHint;
    public UILabel labelTime;
    public GameObject panelTime;
    public UILabel labelTitle;
    private LevelInfo info;
    private int index;
    private AbstractController controller;
    private CommonController commonController;
    private UIEventListener.VoidDelegate delShowCarSelect;
    private bool isLocked = true;

    /// <summary>
    /// Instantiates a tile under parent at a grid slot given by index. With three columns, index 5
    /// is column 2, row 1: x is -620+1240=620 and y is 170-380=-210 when ratioWidth &lt; 1, and x
    /// is 540 otherwise.
    /// </summary>
    public static NewItemLevelWidget Create(GameObject parent, int index, AbstractController controller, CommonController commonController, LevelInfo info, UIEventListener.VoidDelegate delShowCarSelect)
    {
        GameObject obj = (GameObject)Instantiate(Resources.Load("Prefab/Component/NewItemLevel"));
        obj.transform.parent = parent.transform;
        if (Constant.ratioWidth < 1f)
        {
            obj.transform.localPosition = new Vector3(-620 + 620 * (index % 3), 170 - 380 * (index / 3), 0f);
            // Dividing by a ratio below 1 enlarges the tile to make up for the narrower screen.
            obj.transform.localScale = parent.transform.localScale / Constant.ratioWidth;
            obj.transform.localEulerAngles = parent.transform.localEulerAngles;
        }
        else
        {
            obj.transform.localPosition = new Vector3(-540 + 540 * (index % 3), 170 - 380 * (index / 3), 0f);
            obj.transform.localScale = parent.transform.localScale;
            obj.transform.localEulerAngles = parent.transform.localEulerAngles;
        }
        return obj.GetComponent<NewItemLevelWidget>().Init(info,index, controller, commonController, delShowCarSelect);
    }

    public NewItemLevelWidget Init(LevelInfo info, int index, AbstractController controller, CommonController commonController, UIEventListener.VoidDelegate delShowCarSelect)
    {
        this.info = info;
        this.index = index;
        this.delShowCarSelect = delShowCarSelect;
        this.controller = controller;
        this.commonController = commonController;
        ShowInfo(info);
        return this;
    }

    void ShowDetail(GameObject button)
    {
        if (null != info)
        {
            // Records the tile index and the selected level before the car-selection callback
            // runs, so that callback can read them.
            GameSettings.IndexLevelItem = index;
            LevelInfoManager.SetSelectedLevelInfo(info.Id);
            ShowDetailInvoke();
        }
    }
	
    protected void ShowDetailInvoke ()
	{
        delShowCarSelect(null);
	}

    private void ShowInfo(LevelInfo info)
    {
        if (null != info)
        {
            // A locked tile shows the lock and gets no click delegate, so tapping it does nothing.
            if (LevelInfoManager.IsLevelLocked(info.ChapterId, info.Id))
            {
                imgLock.gameObject.SetActive(true);
            }
            else
            {
                SetDelegate(new UIEventListener.VoidDelegate(ShowDetail));
                imgLock.gameObject.SetActive(false);
                // Fills the first UnlockStars star sprites, which requires UnlockStars to be no
                // larger than the stars array.
                for (int i = 0; i < info.UnlockStars; i++)
                {
                    stars[i].spriteName = "IconStarSelected";
                }
            }
            // Id % 6 is the level's position in its chapter. For example, Id 8 is position 2 and
            // appears as level 3 in the title; it is highlighted when the chapter's
            // CurrentUnlockLevel equals 2.
            if (LevelInfoManager.GetChapterInfoById(info.ChapterId).CurrentUnlockLevel == (info.Id % 6))
            {
                imgSelected.gameObject.SetActive(true);
            }
            else
            {
                imgSelected.gameObject.SetActive(false);
            }
            imgForeground.spriteName = info.TrackInfo.TrackPic;
            labelTitle.text = System.String.Format(i18n.GetString(79), info.ChapterId + 1, (info.Id % 6) + 1, info.RaceType.ModeName);
            labelTime.text = Utils.ConvertTime2String(info.RecordTime);
            // The track hint gets string 92 for a normal track and 91 for a reversed one.
            if (!info.IsReverse)
            {
                labelHint.text = System.String.Format(i18n.GetString(81), info.TrackInfo.TrackName, info.RoundAmount)
                                + " " + i18n.GetString(92);
            }
            else
            {
                labelHint.text = System.String.Format(i18n.GetString(81), info.TrackInfo.TrackName, info.RoundAmount)
                                + " " + i18n.GetString(91);
            }
            // Stars and best time appear only once a record time above 0 exists.
            if (info.RecordTime > 0f)
            {
                panelStars.SetActive(true);
                panelTime.SetActive(true);
            }
            else
            {
                panelStars.SetActive(false);
                panelTime.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Redraws the tile from the stored LevelInfo after its progress changes.
    /// </summary>
    public void UpdateInfo()
    {
        ShowInfo(this.info);
    }
}
