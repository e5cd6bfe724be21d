using UnityEngine;

/// <summary>
/// Creates the menu dialogs from their views in Resources/Prefab/View. A dialog with a parent is placed under it;
/// a dialog with a controller is pushed on that controller's views, so the back key closes the dialog first.
/// </summary>
public static class ComponentConstant
{
	public const int UPDATE_INFO_TYPE_GET_AWARD = 0;

	public delegate void InputDialogDelegate(GameObject go, int type, bool confirm);

	private static ArchiveDialogController archiveDialog;

	/// <summary>
	/// An alert has the confirm button only.
	/// </summary>
	public static DialogController CreateAlert(CommonController cc, AbstractController controller, string title, string msg, UIEventListener.VoidDelegate confirm, UIEventListener.VoidDelegate cancel)
	{
		DialogController dialog = CreateDialog(cc, null, controller, title, msg, confirm, cancel);
		dialog.btnCancel.gameObject.SetActive(false);
		return dialog;
	}

	/// <summary>
	/// At most one archive dialog is open: a new one replaces the last.
	/// </summary>
	public static ArchiveDialogController CreateArchiveDialog(GameObject parent, AbstractController controller, UIEventListener.VoidDelegate close)
	{
		RemoveDialogArchive();
		GameObject go = Load("Prefab/View/ViewArchiveDialog", parent, controller);
		go.GetComponent<ArchiveDialogView>().InitDialog(close);
		archiveDialog = go.GetComponent<ArchiveDialogController>();
		return archiveDialog;
	}

	public static DialogController CreateDialog(CommonController cc, AbstractController controller, string title, string msg, UIEventListener.VoidDelegate confirm, UIEventListener.VoidDelegate cancel)
	{
		return CreateDialog(cc, null, controller, title, msg, confirm, cancel);
	}

	public static DialogController CreateDialog(CommonController cc, GameObject parent, AbstractController controller, string title, string msg, UIEventListener.VoidDelegate confirm, UIEventListener.VoidDelegate cancel)
	{
		DialogController dialog = Load("Prefab/View/ViewDialog", parent, controller).GetComponent<DialogController>();
		dialog.Init(cc, title, msg, confirm, cancel);
		return dialog;
	}

	/// <summary>
	/// The gift's toast goes over the panel tagged "PanelRoot".
	/// </summary>
	public static GiftDialogController CreateGiftDialog(int shopInfoId, CommonController cc, AbstractController controller, UIEventListener.VoidDelegate close)
	{
		GameObject go = Load("Prefab/View/ViewGiftDialog", null, controller);
		go.GetComponent<GiftDialogView>().InitDialog(shopInfoId, close, GameObject.FindGameObjectWithTag("PanelRoot"));
		return go.GetComponent<GiftDialogController>();
	}

	public static DialogController CreateInputDialog(CommonController cc, GameObject parent, AbstractController controller, string title, string msg, string name, string realName, string phone, bool showName, bool showRealName, bool showPhone, bool cancelable, int type, ComponentConstant.InputDialogDelegate handler)
	{
		DialogController dialog = Load("Prefab/View/ViewInputDialog", parent, controller).GetComponent<DialogController>();
		dialog.Init(cc, title, msg, null, null);
		dialog.InitInput(name, realName, phone, showName, showRealName, showPhone, cancelable, type, handler);
		return dialog;
	}

	/// <summary>
	/// Without a title the rate button's text (48) is the title.
	/// </summary>
	public static DialogController CreateRateDialog(CommonController cc, GameObject parent, AbstractController controller, string title, UIEventListener.VoidDelegate confirm, UIEventListener.VoidDelegate cancel)
	{
		return CreateDialog(cc, parent, controller, title ?? i18n.GetString(48), string.Empty, confirm, cancel);
	}

	public static void RemoveDialogArchive()
	{
		if (null != archiveDialog)
		{
			archiveDialog.GetComponent<ArchiveDialogView>().MoveOut();
			archiveDialog.Remove();
			archiveDialog = null;
		}
	}

	private static GameObject Load(string path, GameObject parent, AbstractController controller)
	{
		GameObject go = (GameObject)Object.Instantiate(Resources.Load(path));
		if (null != parent)
		{
			go.transform.parent = parent.transform;
			go.transform.localPosition = Vector3.zero;
			go.transform.localScale = Vector3.one;
		}
		if (null != controller)
		{
			controller.PushView(go.GetComponent<AbstractController>());
		}
		return go;
	}
}
