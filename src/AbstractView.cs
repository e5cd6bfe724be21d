/*
 * Tracks enabled views in a static fixed array of MaxViewDepth entries. Each view adds itself when
 * enabled and removes itself when disabled, so the view enabled last is the top view. Removal
 * shifts later entries down, which keeps the order.
 */
using UnityEngine;
//各个窗口继承的基础类
public class AbstractView :MonoBehaviour 
{
	//Back Delegate return wheather Back operation has been Handled in current View class
	public delegate bool BackDelegate();
	//10 is the hightest depth number of the view
	private const int MaxViewDepth = 10;
	private static AbstractView[] viewList = new AbstractView[MaxViewDepth];
	private static int viewCount = 0;
	
	private static void AddView(AbstractView view)
	{
		viewList[viewCount ++] = view;
	}
	
	private static void RemoveView(AbstractView view)
	{
		// A view that is not in the list leaves it unchanged.
		for (int i = 0; i < viewCount; ++i)
		{
			if (view == viewList[i])
			{
				for (int j = i+1; j < viewCount; ++j)
				{
					viewList[j-1] = viewList[j];
				}
				viewCount --;
				return;
			}
		}
	}
	
	public static AbstractView GetTopView()
	{
		if (viewCount > 0)
		{
			return viewList[viewCount-1];
		}
		return null;
	}
	
	public static int ViewCount
	{
		get 
		{
			return viewCount;
		}
	}
	
	/// <summary>
	/// Only indexes below ViewCount hold current views.
	/// </summary>
	public static AbstractView GetView(int index)
	{
		return viewList[index];
	}
	
	void OnEnable()
	{
		AddView(this);
	}
	
	void OnDisable()
    {
		RemoveView(this);
    }
	
	void LateUpdate()
	{
		if (Input.GetKeyUp(KeyCode.Escape) && this == GetTopView())
		{
		}
	}
	
	/// <summary>
	/// Deactivating runs OnDisable, which takes the view off the list.
	/// </summary>
	public virtual void Hide(bool destroy)
	{
		if (destroy)
		{
			Destroy(gameObject);
		}
		else
		{
			gameObject.SetActive(false);
		}
	}
}
