/*
 * Lazily created singleton that holds the last grand-prix list from the server and the index of
 * the page on show. GetAwardRank sends one of two requests and stores the caller's callback. Both
 * reply handlers keep the match list and sort each match's awards. They set IsLoaded when the list
 * is non-empty and fold a server status error into the error code before calling back. The static
 * CurrentEntity and CurrentAIInfo carry the chosen match and its start information to other
 * screens.
 */
using UnityEngine;

public class AwardRankManager 
{
	ResponseAwardRank response;
	ResponseUserUpdate user;		//	领取金币后的值更新  

	int currentItem;
	
	//	用于当前赢得比赛的显示  
	public static EntityAwardRank CurrentEntity {get; set;}
	public static ResponseAIInfo CurrentAIInfo {get; set;}

	private static AwardRankManager instance;

	public static bool IsLoaded {get; set;}

	public int CurrentItem
	{
		get
		{
			return currentItem;
		}
		set
		{
			currentItem = value;
		}
	}
	
	public static AwardRankManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new AwardRankManager();
			}
			return instance;
		}
	}

	Constant.VoidObjectDelegate onRequestCallback;
	
	public void GetAwardRank(Constant.VoidObjectDelegate onRequestCallback)
	{
		this.onRequestCallback = onRequestCallback;
		// Without a stored user id, the request that also returns a user update is sent; otherwise
		// only the list is requested.
		if (OnlineSettings.GetIntProperty("OL_USERID") == null)
		{
			OnlineController.Instance.ListAwardRankUpdate(OnAwardRankUpdateListed);
		}else
		{
			OnlineController.Instance.ListAwardRank(OnAwardRankListed);
		}
	}

	public int GetEntityAwardRankNum()
	{
		//	第一次进入时 
		if (response != null)
		{
			return response.matchList.Count;
		}
		
		return 0;
	}

	public EntityAwardRank GetCurrentEntity()
	{
		// Expects a response to have arrived; an out-of-range index or a missing list gives null.
		if (response.matchList != null && currentItem >= 0 && response.matchList.Count > currentItem)
		{
			return response.matchList[currentItem];
		}	
		return null;
	}
	
	public EntityAwardRank GetEntityAwardRank(int index)
	{
		if (response.matchList != null && index >= 0 && response.matchList.Count > index)
		{
			return response.matchList[index];
		}	
		return null;
	}
	
	/// <summary>
    /// 获取应显示的匹配数据索引 的最新有效值
	/// </summary>
	public int GetFitFirstIndex()
	{
		// Picks the first match in list order by priority: finished with an unclaimed award, then
		// open for entry, then not started. With none of these, or no response, it returns 0.
		if (response != null)
		{
			// 已经完成， 但是未输入参数的（比赛结束， 有匹配资格）
			for (int i = 0; i < response.matchList.Count; i++)
			{
				if (response.matchList[i].state == 3 && 
				    response.matchList[i].isUserHasAward() &&
				    !(bool)response.matchList[i].GetPrefabValue(EntityAwardRank.InterfaceEnum.writeAwardInfo))
				{
					return i;
				}
			}
			
			// 可以报名参赛的比赛 
			// Matches open for entry
			for (int i = 0; i < response.matchList.Count; i++)
			{
				if (response.matchList[i].state == 1)
				{
					return i;
				} 
			}

			// 尚未开始的比赛 
			// Matches not yet started
			for (int i = 0; i < response.matchList.Count; i++)
			{
				if (response.matchList[i].state == 0)
				{
					return i;
				}
			}
		}
		return 0;
	}

	/// <summary>
    /// 网络请求返回 0
	/// </summary>
	protected void OnAwardRankListed(object request, object response, int error)
	{
		this.response = response as ResponseAwardRank;        
		if (this.response != null && this.response.matchList != null && this.response.matchList.Count != 0)
		{
			IsLoaded = true;
			for (int i = 0; i < this.response.matchList.Count; i++)
			{
				if (this.response.matchList[i] != null)
				{
					this.response.matchList[i].SortAwardList();
				}
			}
		}
	
		if (onRequestCallback != null)
		{
			if (error == Constant.ERROR_OK)
			{
				// A transport success with a non-zero server status is reported as that status.
				if (this.response.status.Value != Constant.ERROR_OK)
				{
					error = this.response.status.Value;
				}
			}
			onRequestCallback(request, response, error);
		}
	}
	
	/// <summary>
    /// 更新用户金币后网络请求返回 1
	/// </summary>
	protected void OnAwardRankUpdateListed(object request, object response, int error)
	{
		if (response != null)
		{
			this.response = ((ResponseAwardRankUpdate)response).matchQueryRsp;
			this.user = ((ResponseAwardRankUpdate)response).userUpdateRsp;
            // Passes the user part of the reply, which carries the updated coins, to
            // OnlineController before the list is handled.
            OnlineController.Instance.OnUpdateUserInfoCallback(((RequestAwardRankUpdate)request).userUpdateReq, user);
            if (this.response != null && this.response.matchList != null && this.response.matchList.Count != 0)
            {
                IsLoaded = true;
                for (int i = 0; i < this.response.matchList.Count; i++)
                {
                    if (this.response.matchList[i] != null)
                    {
                        this.response.matchList[i].SortAwardList();
                    }
                }
            }
		
			if (onRequestCallback != null)
			{
				if (error == Constant.ERROR_OK)
				{
					if (((ResponseAwardRankUpdate)response).status != Constant.ERROR_OK)
					{
						error = ((ResponseAwardRankUpdate)response).status.Value;
					}
				}
				onRequestCallback(request, response, error);
			}
		}else
		{
			// With no reply, the error is forwarded unchanged and the stored list is kept.
			if (onRequestCallback != null)
			{
				onRequestCallback(request, response, error);
			}
		}
	
    }

	/// <summary>
	/// 设置下一页索引号
	/// </summary>
	public void NextPage()
	{
		currentItem++;
		// With more than three matches the index wraps, so 5 matches at index 4 go to 0; with
		// three or fewer it stays on the last one and only the view animation plays.
		if (currentItem >= GetEntityAwardRankNum())
		{
			if (GetEntityAwardRankNum() <= 3)
			{
				//	匹配少于3时，不需要切换，只播放图片动效  
                currentItem--; 
			}
			else
			{
				currentItem = 0;
			}
			
		}
	}
	
	/// <summary>
	/// 设置上一页索引号
	/// </summary>
	public void PrewPage()
	{
		currentItem--;
		// Mirrors NextPage: an empty list or one of three or fewer matches stays at 0, and larger
		// lists wrap to the last index, so 5 matches go from 0 to 4.
		if (currentItem < 0)
		{
			if (GetEntityAwardRankNum() == 0)
			{
				currentItem = 0;
			}else if (GetEntityAwardRankNum() <= 3)					
			{
				//	匹配少于3时，不需要切换，只播放图片动效  
				currentItem++;
			}
			else
			{
				currentItem = GetEntityAwardRankNum() - 1;
			}
		}
	}
}
