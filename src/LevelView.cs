using UnityEngine;

/// <summary>
/// View of the level pages in the common scene: the tiles' container, the chapter name and the paging buttons.
/// While IsMoveable is false (a dialog is open) the pages do not turn.
/// </summary>
public class LevelView : AbstractView
{
	public GameObject panMain;
	public GameObject containerLevels;
	public UILabel labelChapter;
	public ImageButtonWidget btnNextPage;
	public ImageButtonWidget btnPreviousPage;
	public bool IsMoveable = true;

	public void HidePanMain()
	{
		panMain.SetActive(false);
	}

	public void ShowPanMain()
	{
		panMain.SetActive(true);
	}
}
