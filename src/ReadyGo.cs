/*
 * Shows the race start countdown on one UI sprite. ShowNum picks a sprite name from countdowns by
 * index, and each time the number changes it pops the sprite to double size, which Update shrinks
 * over 0.3 seconds of real time. Index 0 is the go light and also hides the sprite one second
 * later.
 */
using System.Collections;
using UnityEngine;

public class ReadyGo : MonoBehaviour
{
	private static readonly string[] countdowns;

	public UISprite sprite;

	private bool spriteChanged;

	private float lastTime;

	private int currentNum;

	private Vector3 showScale = Vector3.one;

	static ReadyGo()
	{
		ReadyGo.countdowns = new string[]
		{
			"ico_light_go",
			"light_1",
			"light_2",
			"light_3"
		};
	}

	public void Hide()
	{
		this.sprite.cachedGameObject.SetActive(false);
	}

	private IEnumerator HideGo()
	{
        yield return new WaitForSeconds(1f);
		this.Hide();
	}

	public void ShowNum(int num)
	{
		if (!this.sprite.cachedGameObject.activeSelf)
		{
			this.sprite.cachedGameObject.SetActive(true);
			// A freshly shown sprite starts from currentNum 0, so any nonzero number is applied
			// below.
			this.currentNum = 0;
		}
		if (this.currentNum != num)
		{
			this.spriteChanged = true;
			this.lastTime = Time.realtimeSinceStartup;
			this.sprite.cachedTransform.localScale = new Vector3(2f, 2f, 2f);
			this.sprite.spriteName = ReadyGo.countdowns[num];
			this.currentNum = num;
			if (this.currentNum == 0)
			{
				this.StartCoroutine(this.HideGo());
			}
		}
	}

	private void Update()
	{
		if (this.spriteChanged)
		{
			float elapsed = Time.realtimeSinceStartup - this.lastTime;
			if (elapsed < 0.3f)
			{
				// Scale follows 2(1-t)^2: 2 at t=0, about 0.98 at t=0.3. After that the last value
				// is left in place, close to 1.
				this.showScale.x = this.showScale.y = (1f - elapsed) * (1f - elapsed) * 2f;
				this.sprite.cachedTransform.localScale = this.showScale;
			}
			else
			{
				this.spriteChanged = false;
			}
		}
	}
}
