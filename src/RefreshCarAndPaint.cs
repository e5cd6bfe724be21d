/*
 * Every 3 seconds, starting at once, reports unlocks: an unlocked current car triggers the
 * controller's purchase-success handler, and no locked paint in any group triggers the view's
 * all-paints-unlocked handler, both with null.
 */
using UnityEngine;

public class RefreshCarAndPaint : MonoBehaviour
{
	public CarView carView;

	public CarController carController;

	private void Start()
	{
		base.InvokeRepeating("updateCarAndPaint", 0f, 3f);
	}

	private void updateCarAndPaint()
	{
		CarInfo currentCarInfo = CarInfoManager.GetCurrentCarInfo();
		if (currentCarInfo != null && !currentCarInfo.IsLocked)
		{
			this.carController.BuyCarSuccess(null);
		}
		bool anyPaintLocked = false;
		for (int i = 0; i < PaintInfoData.datas.Length; i++)
		{
			for (int j = 0; j < PaintInfoData.datas[i].Length; j++)
			{
				if (PaintInfoData.datas[i][j].IsLocked)
				{
					anyPaintLocked = true;
					// Leaves only the inner loop; the outer loop keeps scanning without changing
					// the result.
					break;
				}
			}
		}
		if (!anyPaintLocked)
		{
			this.carView.UnlockAllPaintSuccess(null);
		}
	}
}
