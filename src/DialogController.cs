using UnityEngine;

/// <summary>
/// The dialogs that ComponentConstant creates: a title, a message, confirm and cancel. The input dialog also shows
/// the player's details (name, real name, phone), saves the shown ones on confirm (a prize claim also uploads them) and tells its handler. Either
/// button closes the dialog; the back key cancels it. While it is open the level view and the car view rest.
/// </summary>
public class DialogController : AbstractController
{
	public UILabel labelTitle;
	public UILabel labelMsg;
	public LabelButtonWidget btnConfirm;
	public LabelButtonWidget btnCancel;
	public UILabel labelName;
	public UILabel labelRealName;
	public UILabel labelPhone;
	private CommonController commonController;
	private UIEventListener.VoidDelegate delConfirm;
	private UIEventListener.VoidDelegate delCancel;
	private ComponentConstant.InputDialogDelegate delInput;
	private int inputType;
	private static GameObject awardParent;

	void Awake()
	{
		DisableLevelView();
	}

	public void Init(CommonController cc, string title, string msg, UIEventListener.VoidDelegate confirm, UIEventListener.VoidDelegate cancel)
	{
		commonController = cc;
		if (null != commonController)
		{
			commonController.DisableView();
		}
		labelTitle.text = title;
		labelMsg.text = msg;
		delConfirm = confirm;
		delCancel = cancel;
		btnConfirm.SetDelegate(Confirm);
		btnConfirm.SetLabel(KEY.BASE_CONFIRM);
		btnCancel.SetDelegate(Cancel);
		btnCancel.SetLabel(KEY.BASE_CANCEL);
	}

	/// <summary>
	/// showName, showRealName and showPhone choose the rows shown; without cancelable there is no cancel button.
	/// </summary>
	public void InitInput(string name, string realName, string phone, bool showName, bool showRealName, bool showPhone, bool cancelable, int type, ComponentConstant.InputDialogDelegate handler)
	{
		labelName.text = name;
		labelRealName.text = realName;
		labelPhone.text = phone;
		labelName.gameObject.SetActive(showName);
		labelRealName.gameObject.SetActive(showRealName);
		labelPhone.gameObject.SetActive(showPhone);
		btnCancel.gameObject.SetActive(cancelable);
		inputType = type;
		delInput = handler;
	}

	public void SetDepth(int depth)
	{
		GetComponent<UIPanel>().depth = depth;
	}

	public override void Back(GameObject button)
	{
		Cancel(button);
	}

	private void Confirm(GameObject button)
	{
		if (null != delInput)
		{
			if (labelName.gameObject.activeSelf)
				GameSettings.HeroName = labelName.text;
			if (labelRealName.gameObject.activeSelf)
				GameSettings.RealName = labelRealName.text;
			if (labelPhone.gameObject.activeSelf)
				GameSettings.PhoneNumber = labelPhone.text;
			if (inputType == ComponentConstant.UPDATE_INFO_TYPE_GET_AWARD)
				UploadAwardInfo(transform.parent.gameObject);
			delInput(button, inputType, true);
		}
		Close();
		if (null != delConfirm)
		{
			delConfirm(button);
		}
	}

	/// <summary>
	/// Sends the prize details to the server; a failure, or a status other than success, is shown over the parent.
	/// </summary>
	private static void UploadAwardInfo(GameObject parent)
	{
		awardParent = parent;
		OnlineController.Instance.UploadGetAwardInfo(OnAwardInfoUploaded);
	}

	private static void OnAwardInfoUploaded(object req, object res, int error)
	{
		int code = error != Constant.ERROR_OK ? error : ((ResponseQueryBase)res).status ?? Constant.ERROR_OK;
		if (code != Constant.ERROR_OK)
		{
			OnlineController.Instance.ShowErrorMessage(code, awardParent);
		}
	}

	private void Cancel(GameObject button)
	{
		if (null != delInput)
		{
			delInput(button, inputType, false);
		}
		Close();
		if (null != delCancel)
		{
			delCancel(button);
		}
	}

	private void Close()
	{
		EnableLevelView();
		if (null != commonController)
		{
			commonController.EnableView();
		}
		Remove();
	}
}
