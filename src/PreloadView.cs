/*
 * Loading screen view: shows a localized loading caption on start and renders the integer progress
 * it is given as text such as 45%.
 */
using UnityEngine;

public class PreloadView : AbstractView
{
	public UILabel labelLoading;
	public UILabel labelProgress;

	public AudioClip soundLoading;

	public void RefreshProgress(int progress)
	{
		this.labelProgress.text = progress + "%";
	}

	private void Start()
	{
		this.labelLoading.text = i18n.GetString(19);
	}
}
