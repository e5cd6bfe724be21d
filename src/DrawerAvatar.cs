using UnityEngine;

/// <summary>
/// The avatar drawer of the main menu: choosing one of its avatars saves it and calls delupdate, which refreshes the
/// user button; btnClose closes the drawer (MainController binds it).
/// </summary>
public class DrawerAvatar : MonoBehaviour
{
	public ImageButtonWidget btnClose;
	public ImageButtonWidget[] btnAvatars;
	public UIEventListener.VoidDelegate delupdate;

	void Start()
	{
		foreach (ImageButtonWidget btn in btnAvatars)
		{
			btn.SetDelegate(SelectAvatar);
		}
	}

	private void SelectAvatar(GameObject btn)
	{
		GameSettings.AvatarIndex = System.Array.IndexOf(btnAvatars, btn.GetComponent<ImageButtonWidget>());
		if (null != delupdate)
		{
			delupdate(btn);
		}
	}
}
