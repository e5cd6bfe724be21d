using System;
using UnityEngine;

/// <summary>
/// The daily sign-in dialog. Signing in on the day after the last sign-in continues the run of days, any other day
/// starts it again; the reward is 200 coins a day of the run, up to seven days. Each sign-in uses one of the
/// LoginDayCount days left. Closing without signing in gives nothing. Either way the caller's back runs.
/// </summary>
public class SignInController : AbstractController
{
	public UILabel labelDay;
	public UILabel labelReward;
	public LabelButtonWidget btnConfirm;
	private UIEventListener.VoidDelegate delBack;
	private int day;
	private int reward;

	public static void ShowSignIn(AbstractController parent, UIEventListener.VoidDelegate back)
	{
		GameObject go = (GameObject)Instantiate(Resources.Load("Prefab/View/ViewSignIn"));
		SignInController con = go.GetComponent<SignInController>();
		con.delBack = back;
		parent.PushView(con);
	}

	void Awake()
	{
		TimeSpan sinceLastSignIn = DateTime.Now.Date - DateTime.Parse(GameSettings.SignInDataTime).Date;
		day = sinceLastSignIn.Days == 1 ? GameSettings.CountSigninContinue + 1 : 1;
		reward = 200 * Math.Min(day, 7);
		labelDay.text = day.ToString();
		labelReward.text = reward.ToString();
		btnConfirm.SetDelegate(SignIn);
		btnConfirm.SetLabel(KEY.BASE_CONFIRM);
	}

	public override void Back(GameObject button)
	{
		Remove();
		if (null != delBack)
		{
			delBack(button);
		}
	}

	private void SignIn(GameObject button)
	{
		GameSettings.CountSigninContinue = day;
		GameSettings.CountSignIn++;
		GameSettings.LoginDayCount--;
		GameSettings.SignInDataTime = DateTime.Now.Date.ToString();
		GameSettings.AddCountCoin(reward);
		Back(button);
	}
}
