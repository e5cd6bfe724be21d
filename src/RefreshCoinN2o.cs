/*
 * Every 3 seconds, once settings are loaded, writes coin and N2O counts into their labels through
 * the shared format string and hides the gift object.
 */
using UnityEngine;

public class RefreshCoinN2o : MonoBehaviour
{
	public UILabel coinLabel;

	public UILabel n2oLabel;

	public GameObject objGift;

	public string stringFromat;

	private void Start()
	{
		base.InvokeRepeating("updateCoinN2o", 0f, 3f);
	}

	private void updateCoinN2o()
	{
		if (GameSettings.isLoaded)
		{
			if (this.coinLabel != null)
			{
				this.coinLabel.text = string.Format(this.stringFromat, GameSettings.CountCoin);
			}
			if (this.n2oLabel != null)
			{
				this.n2oLabel.text = string.Format(this.stringFromat, GameSettings.CountN2O);
			}
			if (this.objGift != null)
			{
				ShopInfo shopInfo = ShopInfoData.datas[73];
				// The gift object is hidden when shop entry 73 is got or has no RMB pay point;
				// nothing here shows it again.
				if (shopInfo.IsGot || !Payment.HasRMBPayPoint(shopInfo.Id))
				{
					this.objGift.SetActive(false);
				}
			}
		}
	}
}
