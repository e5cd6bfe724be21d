/*
 * Fills the medal panel once on Start with the current medal icon, progress toward the next rank,
 * one item widget per rank and the progress bar's visibility.
 */
using UnityEngine;

public class ArchivementView : AbstractView
{
	public GameObject containerArchivement;
	public ImageButtonWidget btnCloseArchivement;
	
	public UISprite imgArchivementInPanel;
	public UILabel labelArchivementScoreInPanel;
	public UILabel labelArchivementHintInPanel;
	public UISprite progressForeground;
	
	private void Init()
	{
		imgArchivementInPanel.spriteName = ArchiveInfoManager.GetCurrentArchivement().Icon;
		// Below the top rank, the label reads points over the next threshold and the bar width is
		// scaled by that fraction, e.g. 2000 of 8000 on a 400-wide bar gives 100; at the top rank
		// only the points show.
		if (ArchiveInfoManager.GetCurrentArchivement().Id + 1 < ArchiveInfoData._ID_MAX)
		{
			labelArchivementScoreInPanel.text = ArchiveInfoManager.SkillPoint + " / " + ArchiveInfoData.datas[ArchiveInfoManager.GetCurrentArchivement().Id + 1].SkillPoint;
			progressForeground.width = (int)(progressForeground.width * ((float)ArchiveInfoManager.SkillPoint / (float)ArchiveInfoData.datas[ArchiveInfoManager.GetCurrentArchivement().Id + 1].SkillPoint));
			
			labelArchivementHintInPanel.text = ArchiveInfoData.datas[ArchiveInfoManager.GetCurrentArchivement().Id + 1].ArchiveName;
		}
		else
		{
			labelArchivementScoreInPanel.text = ArchiveInfoManager.SkillPoint.ToString();
			labelArchivementHintInPanel.gameObject.SetActive(false);
		}		
		
		// Creates widgets for indices 0 through _ID_MAX - 2, which makes nine items.
		for (int i = ArchiveInfoData.RANK_1; i < ArchiveInfoData._ID_MAX-1; i++)
		{
			ItemArchivementWidget.Create(containerArchivement, i);
		}
				
		if (ArchiveInfoManager.SkillPoint == 0)
		{
			progressForeground.gameObject.SetActive (false);
		} else
		{
			progressForeground.gameObject.SetActive (true);
		}
	}
	
	private void Start()
	{
		Init();
	}
}
