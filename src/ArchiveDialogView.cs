/*
 * Archive dialog showing the player's archive rank and wealth level. It has a detail area and a
 * strip of three rank icons that pages through ArchiveInfoData.datas. InitDialog wires the close
 * button and the mask to the given delegate and fills the detail area for the current archive and
 * wealth level. It then opens the strip on the page holding the current archive. Clicking an icon
 * fills the detail area for that entry, passing the same index as the wealth level. indexArchive
 * is the first of the three shown entries and moves through 0, 3, 6 and 7, so the last page shows
 * entries 7 to 9.
 */
using UnityEngine;

public class ArchiveDialogView : AbstractView {
    private UIEventListener.VoidDelegate delClose;

    public GameObject panMain;
    public GameObject containerArchivement;
    public UITexture mask;
    public ImageButtonWidget btnCloseArchivement;
    public UISprite imgArchivement;
    public UISprite imgBargeForeground;
    public UISprite imgBarge;
	public UILabel labelArchivement;
	public UILabel labelArchivementHint;
	public UILabel labelScore;
	public UILabel labelScoreHint;
	public UILabel labelHint;
	public UILabel labelWealth;
	public UILabel labelWealthScore;
	public UILabel labelWealthScoreValue;
	public UILabel labelWealthHint;
    public UILabel[] labelSkillPoint;
    public UILabel[] labelArchiveName;
    public UISprite[] imgLargeBargeBackground;
    public UISprite[] imgLargeBargeForeground;
	public ImageButtonWidget btnNext;
	public ImageButtonWidget btnPrevious;
    public ImageButtonWidget btnIconLeft;
    public ImageButtonWidget btnIconMiddle;
    public ImageButtonWidget btnIconRight;

    private int indexArchive = 0;


	private CommonController commonController;

    private bool scaleAble = true;

    public ArchiveDialogView()
    {
    }

    public void InitDialog(UIEventListener.VoidDelegate delClose)
    {
        this.btnCloseArchivement.SetDelegate(delClose);
        UIEventListener.Get(mask.gameObject).onClick = delClose;
		imgBarge.spriteName = ArchiveInfoManager.GetCurrentArchivement().IconLarge;
        imgBargeForeground.spriteName = ArchiveInfoManager.GetCurrentArchivement().IconForeground;
        // Refreshes WealthManager before its current level is read for the display.
        WealthManager.UpdateWealth();
		UpdateDisplay(ArchiveInfoManager.GetCurrentArchivement().Id, WealthManager.GetCurrentWealth().id);
        btnIconLeft.SetDelegate(ClickArchiveLeft);
        btnIconMiddle.SetDelegate(ClickArchiveMiddle);
        btnIconRight.SetDelegate(ClickArchiveRight);
	    // Example: current id 7 gives 7 / 3 = 2 and then 6, showing entries 6 to 8. Id 9 gives 9,
	    // which is moved to 7 so the page still shows three entries, 7 to 9.
	    indexArchive = ArchiveInfoManager.GetCurrentArchivement().Id / 3;
	    indexArchive = indexArchive * 3;
        if (indexArchive == 9)
        {
            indexArchive = 7;
        }
		btnNext.SetDelegate(NextArchive);
		btnPrevious.SetDelegate(PreviousArchive);
        UpdateArchiveDisplay();
    }

    void ClickArchiveLeft(GameObject btn)
    {
        UpdateDisplay(indexArchive, indexArchive);
    }

    void ClickArchiveMiddle(GameObject btn)
    {
        // The icon positions map to indexArchive, +1 and +2, matching the entries
        // UpdateArchiveDisplay drew.
        UpdateDisplay(indexArchive + 1, indexArchive + 1);
    }

    void ClickArchiveRight(GameObject btn)
    {
        UpdateDisplay(indexArchive + 2, indexArchive + 2);
    }

	/// <summary>
	/// branch page function
	/// the default show level is current archive level
	/// </summary>
	/// <param name="btn">Button.</param>
	private void NextArchive(GameObject btn)
	{
	    indexArchive += 3;
        // From 6, adding 3 gives 9, which is clamped to 7; from 7 it gives 10, also clamped to 7.
        if (indexArchive > 6)
        {
            indexArchive = 7;
        }
        this.UpdateArchiveDisplay();	
	}
	
	private void PreviousArchive(GameObject btn)
	{
	    // The last page, 7, goes back to 6, so paging keeps to 0, 3, 6 and 7.
	    indexArchive -= indexArchive == 7 ? 1 : 3;
        if(indexArchive < 0)
        {
            indexArchive = 0;
        }
        this.UpdateArchiveDisplay();
	}

    private void UpdateArchiveDisplay()
    {
        for (int i = 0; i < 3; i++)
        {
            // Reads entries indexArchive through indexArchive + 2, which is why the page start is
            // held at 7 or below.
            imgLargeBargeBackground[i].spriteName = ArchiveInfoData.datas[indexArchive + i].IconLarge;
            imgLargeBargeForeground[i].spriteName = ArchiveInfoData.datas[indexArchive + i].IconForeground;
            // NGUI color markup highlights the current archive's name and skill point.
            if (indexArchive + i == ArchiveInfoManager.GetCurrentArchivement().Id)
            {
                labelArchiveName[i].text = "[FFE400]" +
                                          ArchiveInfoData.datas[indexArchive + i].ArchiveName + "[-]";
                labelSkillPoint[i].text = "[FFE400]" +
                                           ArchiveInfoData.datas[indexArchive + i].SkillPoint.ToString() + "[-]";
            }
            else
            {
                labelArchiveName[i].text = ArchiveInfoData.datas[indexArchive + i].ArchiveName;
                labelSkillPoint[i].text = ArchiveInfoData.datas[indexArchive + i].SkillPoint.ToString();
            }
        }
    }
	/// <summary>
	/// Updates the current and next archive and wealth branch display.
	/// </summary>
	/// <param name="archiveIndex">each archive level index</param>
	/// <param name="wealthIndex">each wealth level index.</param>
	private void UpdateDisplay (int archiveIndex,int wealthIndex)
	{
        imgBarge.spriteName = ArchiveInfoData.datas[archiveIndex].IconLarge;
		imgBargeForeground.spriteName = ArchiveInfoData.datas[archiveIndex].IconForeground;

		labelArchivement.text = string.Format(i18n.GetString(275), ArchiveInfoData.datas[archiveIndex].ArchiveName);
		labelScoreHint.text = i18n.GetString(276);
		// There are three cases. If a next rank exists, show current points against its skill
		// point. If this is the last id but the player is not at RANK_10, show dashes as the
		// target. Otherwise show the points alone.
		if(archiveIndex + 1 < ArchiveInfoData._ID_MAX)
		{
            labelScore.text = string.Format(i18n.GetString(283), ArchiveInfoManager.SkillPoint, ArchiveInfoData.datas[archiveIndex + 1].SkillPoint);
		}
        else if (archiveIndex + 1 == ArchiveInfoData._ID_MAX && ArchiveInfoManager.GetCurrentArchivement().Id != ArchiveInfoData.RANK_10)
        {
            labelScore.text = string.Format(i18n.GetString(283), ArchiveInfoManager.SkillPoint,"----------");
        }
		else
		{
			labelScore.text = string.Format(i18n.GetString(277), ArchiveInfoManager.SkillPoint);
		}
		labelArchivementHint.text = string.Format(i18n.GetString(168), ArchiveInfoData.datas[archiveIndex].N2OAddon);

		labelHint.text = i18n.GetString(279);
        labelWealth.text = string.Format(i18n.GetString(280), WealthLevelData.datas[wealthIndex].GetWealthName());
        labelWealthScore.text = i18n.GetString(281);
        // The same three cases for wealth, with FORTUNE_10 as the top level and the next level's
        // wealthBegin as the target.
        if (wealthIndex + 1 < WealthLevelData._ID_MAX)
        {
            labelWealthScoreValue.text = string.Format(i18n.GetString(283), WealthManager.Wealth, WealthLevelData.datas[wealthIndex + 1].wealthBegin);
        }
        else if (wealthIndex + 1 == WealthLevelData._ID_MAX && WealthManager.GetWealthLevel() != WealthLevelData.FORTUNE_10)
        {
            labelWealthScoreValue.text = string.Format(i18n.GetString(283), WealthManager.Wealth, "------------");
        }
        else
        {
            labelWealthScoreValue.text = string.Format(i18n.GetString(277), WealthManager.Wealth);
        }
        
		labelWealthHint.text = string.Format(i18n.GetString(282), WealthLevelData.datas[wealthIndex].multiples);
	}
	public void MoveOut()
	{
		panMain.GetComponent<SwitchScaleWidget>().Out();
		
		// Each call adds another TweenAlpha; the view is faded but neither hidden nor destroyed
		// here.
		TweenAlpha tween = gameObject.AddComponent<TweenAlpha>();
		tween.from = 1;
		tween.to = 0;
		tween.duration = 0.2f;
		tween.method = UITweener.Method.EaseOut;
	}
}
