/*
 * Controls the grand-prix list screen: it wires the view's buttons to paging, detail, ranking and
 * back handlers, and turns horizontal swipes into page changes. Joining a match runs in this
 * order: an optional coin purchase, a server request for match start information, deduction of the
 * entry fee, then the switch to the car-selection scene. Finished matches with an award open a
 * dialog that collects the player's details. While the ranking view or the dialog is open,
 * rankView.IsMoveable is false and swipes are ignored.
 */
using UnityEngine;
using System;

public class AwardRankController : AbstractController 
{
	public AwardRankView rankView;
	public ViewAwardRankOnline awardRankView;	//	in game

	/// <summary>
	/// Single controller that Create reuses, so the prefab is instantiated only once.
	/// </summary>
	static AwardRankController instance;

	string sceneNameCurrent;
	int chapterIdNew = -1; 
	
	// 判断拖拽位置起点 / 终点(左右)  
	// The end of the starting point / End (left and right)  determine the location of the drag
	float posClickXBegin;
	float posClickXEnd;
	
	// 判断拖拽位置范围(高度) 
	// Determines the range of drag and drop positions (Height) 
	float posMaxY;
	
	// 起点是否开始滑动  
	// The slide began starting 
	bool isBegin;

	CommonController commonController;
	UIEventListener.VoidDelegate delGetAwardBack;

	/**
	 * 初始化  
	 * Initialize
	 */
	void Awake() 
	{
		// Awake runs inside Instantiate, before Init has stored commonController; Start passes the
		// stored value to the view afterwards through SetNeededController.
		rankView = GetComponent<AwardRankView>();
		rankView.delSelectPrev = SelectPrev;
		rankView.delSelectNext = SelectNext;
		rankView.delStart = ShowDetail;
		rankView.delBack = Back;
		rankView.delShowRank = ShowAwardRank;
		rankView.commonController = commonController;
		// Swipes count only below 5/6 of the screen height, measured from the bottom, e.g. under
		// 800 on a 960-pixel screen.
		posMaxY = Screen.height * 0.8333333f;
	}

	/**
	 * 创建  
	 * create
	 */
	public static void Create(CommonController commonController)
	{
		if (instance == null)
		{
			GameObject view = (GameObject)Instantiate(Resources.Load("Prefab/View/ViewAwardRank"));
			instance = view.GetComponent<AwardRankController>();
			instance.Init(commonController);
		}
		else
		{
			instance.Init(commonController);
			instance.rankView.Resume ();
			instance.gameObject.SetActive (true);
		}
	}

	public void Init(CommonController controller)
	{
		commonController = controller;
		if (commonController != null)
			commonController.HideCarView();
		if (rankView != null)
		{
			StartCoroutine(rankView.Init());
		}
	}

	void Start()
	{
		PushView (this);
        rankView.SetNeededController(this, commonController);
	}

	public override void Update()
	{		
		base.Update();
		if (rankView.IsMoveable)
		{
			CheckUpdatePageIndex();
		}else
		{
			// Clearing the flag drops a touch that began while paging was locked, so its release
			// is not taken as a swipe.
			isBegin = false;	//	未按下状态重置为false  
		}
	}
	
	/**
	 * 检查更新页面索引 
	 * Check update page index 
	 */
	private void CheckUpdatePageIndex()
	{
		if (1 == Input.touchCount)
		{
			//	需在指定区域内滑动切换 
			// Slide the need to specify an area within the handover 
			if (Input.GetTouch(0).position.y < posMaxY)
			{
				if (Input.GetTouch(0).phase==TouchPhase.Began)		//	起点坐标  
				{
					posClickXBegin = Input.GetTouch(0).position.x;
					isBegin = true;
				}else if(Input.GetTouch(0).phase==TouchPhase.Ended && isBegin)	//	终点坐标  
				{
					posClickXEnd = Input.GetTouch (0).position.x;
					isBegin = false;	//	松手状态暂记为false  
				}		
			}	
		}
		
		// Zero means not recorded, so the check fires only after a begin and a matching end; both
		// values are cleared whatever the outcome.
		if (0 != posClickXBegin && 0 != posClickXEnd)
		{
			float distance = Mathf.Abs(posClickXEnd - posClickXBegin);
			// The threshold scales with screen width; with a ratio of 1, a begin of 500 and an end
			// of 350 give a distance of 150, a leftward swipe that selects the next page.
			if (distance > 100 * Constant.ratioWidth)
			{
				if (posClickXEnd > posClickXBegin)
				{
                    SelectPrevPage((int)distance);
				}
				else
				{
                    SelectNextPage((int)distance);
				}
			}
			posClickXBegin = 0;
			posClickXEnd = 0;
		}
	}

	public override void Back(GameObject button)
	{
		// Back does nothing while the online ranking view is open; that view returns through
		// BackFromRankView.
		if (awardRankView == null)
		{
			AwardRankManager.IsLoaded = false;
			// If either shop panel sits at its shown offset, the first Back only closes the
			// panels.
			if (rankView.titleBar.panelN2OShop.positionOffSetIn == rankView.titleBar.panelN2OShop.gameObject.GetComponent<UIAnchor>().pixelOffset || 
				rankView.titleBar.panelCoinShop.positionOffSetIn == rankView.titleBar.panelCoinShop.gameObject.GetComponent<UIAnchor>().pixelOffset)
			{
				rankView.titleBar.HideAllPanels();
				return; 
			}
			
			rankView.MoveOut();
			Invoke ("BackInvoke", 0.1f);
		}
	}
	
	/// <summary>
	/// Callback from ViewAwardRankOnline that drops the reference, reloads the list when asked and
	/// re-enables paging.
	/// </summary>
	private void BackFromRankView(GameObject go, bool need)
	{
		awardRankView = null;
		if (need)
		{
			StartCoroutine(rankView.Init());
		}
		rankView.IsMoveable = true;
		rankView.RefershAllStartButtonState();
	}

    protected void BackInvoke()
    {
		Application.LoadLevel("MainScene");
    }

	/**
	 * 购买比赛币错误回调  
	 * Purchase of game currency error callback 
	 */ 
	private void BuyError(GameObject go)
	{
		OnlineController.Instance.ShowErrorMessage(3, gameObject); 
	}
	
	/**
	 * 购买比赛币  
	 * Purchase of game currency 
	 */
	public void BuyMatchCoin()
	{
        EntityAwardRank entity = AwardRankManager.Instance.GetCurrentEntity();

		string name = string.Format(i18n.GetString(234), entity.costValue.Value);
		BuyInfo buyInfo = new BuyInfo(0, AwardRankManager.CurrentEntity.matchId.Value, name, 1, 
			entity.costValue.Value, 6);
		// On success, BuySuccess credits the entry cost in coins; DeductFeeForMatch removes it
		// again once the server accepts the entry, so the purchase covers one match.
		BuyInfoModel.Buy(buyInfo, this, BuySuccess, BuyError, false);
	}
	
	/**
	 * 购买比赛币回调  
	 * Purchase of game currency callback 
	 */
	private void BuySuccess(string x)
	{
		EntityAwardRank entity = AwardRankManager.Instance.GetCurrentEntity();
		GameSettings.AddCountCoin(entity.costValue.Value);
		// The request is sent only if the balance now covers the fee.
		if (GameSettings.CountCoin >= entity.costValue.Value)
		{
			DoGetMatchStartInfo(null);
		}
	}

	/**
	 * 扣除参赛费用 
	 * Deduct the match fee
	 */
	private void DeductFeeForMatch()
	{
		if (!AwardRankManager.CurrentEntity.isMatchFree())
		{
			GameSettings.SubCountCoin(AwardRankManager.CurrentEntity.costValue.Value);
		}
	}

	/**
	 * 进度获取匹配启动信息   
	 * Progress is activated to obtain information about matching 
	 */
	public void DoGetMatchStartInfo(GameObject go)
	{
		// Also used as the retry callback for network errors in OnRequestCallback.
		RaceGhostManager.currentLevelInfo = null;		// 清除进度  
		rankView.SetWatting(true, i18n.GetString(191) + "...");
		OnlineController.Instance.GetMatchStartInfo(OnRequestCallback);
	}
	
	/**
	 * 响应回叫
	 * Response callback
	 */
	protected void OnRequestCallback(object request, object response, int error)
	{
		ResponseAIInfo aiInfoResponse = response as ResponseAIInfo;	//获取所有信息  
		rankView.SetWatting(false, string.Empty);	//进入比赛取消等待  
		if (awardRankView != null)
		{
			awardRankView.ShowWaiting(false, i18n.GetString(27) + "...");		// 进入比赛取消等待 
		}
		// Transport errors offer a retry through DoGetMatchStartInfo, while a server status error
		// only shows a message.
		if (error != Constant.ERROR_OK)
		{ 
			OnlineController.Instance.ShowErrorMessage(error, gameObject, DoGetMatchStartInfo);	
		}
		else if (error == Constant.ERROR_OK && aiInfoResponse.status.Value != Constant.ERROR_OK)
		{		

			OnlineController.Instance.ShowErrorMessage(aiInfoResponse.status.Value, gameObject);
		}
		else
		{  
			AwardRankManager.CurrentAIInfo = aiInfoResponse;
			DeductFeeForMatch();
            ShowCarSelect(null);

            // Logs the last two digits of matchId, then 1 for a paid match or 0 for a free one;
            // matchId 1207 on a paid match gives 07_1.
            UMengConstant.OnEvent("JoinR", string.Format("{0:D2}_{1}",
                                        AwardRankManager.CurrentEntity.matchId.Value - (AwardRankManager.CurrentEntity.matchId.Value / 100) * 100,
                                        AwardRankManager.CurrentEntity.isMatchFree() ? 0 : 1));
			
		}
	}

	/**
	 * 获取下一页  
	 * Get the next page 
	 */
	private void SelectNext(GameObject button)
	{		
		if (AwardRankManager.IsLoaded)
		{
            SelectNextPage(null);
		}
	}

	private void SelectNextPage(int? distance)
	{
		AwardRankManager.Instance.NextPage();
        // The manager index moves first, then the view animates: -1 for next and 1 for previous,
        // with the swipe distance, or null for a button press.
        rankView.StartUpdatePageIndex(-1, distance);	// 滑动图片动效
	}
	

	/**
	 * 获取上一页  
	 * Get the previous page 
	 */
	void SelectPrev(GameObject button)
	{	
		if (AwardRankManager.IsLoaded)
		{
            SelectPrevPage(null);
		}
	}
	
	private void SelectPrevPage(int? distance)
	{
		AwardRankManager.Instance.PrewPage();
        rankView.StartUpdatePageIndex(1, distance);	// 滑动图片动效
	}

	/**
	 * 显示大奖赛排名  
	 * Grand Prix rankings 
	 */
	private void ShowAwardRank(GameObject btn)
	{
        AwardRankManager.CurrentEntity = AwardRankManager.Instance.GetCurrentEntity();
		rankView.IsMoveable = false;
		// Paging stays locked until the ranking view calls BackFromRankView.
		awardRankView = ViewAwardRankOnline.Show(this, rankView.panMain, AwardRankManager.Instance.CurrentItem, BackFromRankView);
	}
	
	/**
	 * 显示车子选择准备  
	 * The car selection ready 
	 */
	void ShowCarSelect(GameObject button)
	{
		ShowCarSelectInvoke();
	}
	
	/**
	 * 车子选择准备至执行  
	 * The car ready to choose to perform 
	 */
	protected void ShowCarSelectInvoke()
	{
		awardRankView = null;
		CarInfoManager.ChangeCarById(CarInfoManager.AwardRankFitCarIndex);
		CarController.entry = 4; 		//	进入其他返回前往大奖赛地图判断  
		CarView.entry = 0;
		AudioUtil.PlaySoundEffect(rankView.soundContinue);
        SceneConstant.ReplaceScene(this, 3, 1);
	}
	
	/// <summary>
	/// 显示明细点击信息发送  
	/// Show details to click on the information sent 
	/// </summary>
	void ShowDetail(GameObject btn)
	{
        EntityAwardRank entity = AwardRankManager.Instance.GetCurrentEntity();
        if (entity != null)
        {
			AwardRankManager.CurrentEntity = entity;
            // State 1 joins the match: a paid match buys entry coins first and a free one requests
            // start info directly. State 3 collects an award, and any other state does nothing.
            switch (entity.state)  //确认至赢取比赛奖励
            {
                case 1:	//	立即参赛
					AwardRankView.FromAwardRank = false;
					if (!entity.isMatchFree())	//	收费        
					{
						BuyMatchCoin();	
					}
					else
					{
		                DoGetMatchStartInfo(null);
					}
                    break;
				
				case 3:		//	赢取奖励
					ShowInputDialog();
					break;
					
				default:		//	比赛未开始 与 其他的都不做任何动作      
					return;
            }
        }
	}


    /// <summary>
    /// 输入框确认取奖回调  
    /// On the enter key of the reward callback 
    /// </summary>
	private void InputDialogConfirm(GameObject go, int type, bool confirm)
	{
		// Only a confirmed award dialog marks the entity's award info as written, which also drops
		// it from the first priority in GetFitFirstIndex; paging is re-enabled even on cancel.
		if (type == ComponentConstant.UPDATE_INFO_TYPE_GET_AWARD && confirm)
		{
			AwardRankManager.CurrentEntity.SetPrefabValue(EntityAwardRank.InterfaceEnum.writeAwardInfo, true);	
			if (delGetAwardBack != null)
			{
				delGetAwardBack(go);
			}else
			{
				rankView.RefershAllStartButtonState();
			}
		}
		rankView.IsMoveable = true;
	}
	
	/// <summary>
    /// 显示取奖弹出框  
	/// Show the extract prize pop-up box 
	/// </summary>
	public void ShowInputDialog(UIEventListener.VoidDelegate back = null)
	{	
		// Once the dialog is confirmed, the stored callback runs in place of the default button
		// refresh; the fields are pre-filled from the saved player details.
		delGetAwardBack = back;
		ComponentConstant.CreateInputDialog(null, gameObject, null,
			i18n.GetString(192), i18n.GetString(193),		//	领取奖励
			GameSettings.HeroName,	GameSettings.RealName, 	GameSettings.PhoneNumber,	
		false, true, true, true, ComponentConstant.UPDATE_INFO_TYPE_GET_AWARD, InputDialogConfirm).SetDepth(3);
		rankView.IsMoveable = false;
	}
}
