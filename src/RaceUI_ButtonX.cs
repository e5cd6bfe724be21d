using UnityEngine;

/// <summary>
/// A race screen button that is held, not clicked: NGUI sends it OnPress while a finger (or
/// KeyBoardController's key) holds it, and it grows a little while pressed.
/// </summary>
public class RaceUI_ButtonX : MonoBehaviour
{
	public bool EnablePressScale = true;

	public bool isPressed;

	private GameObject objGame;

	public GameObject cachedGameObject
	{
		get
		{
			if (objGame == null)
			{
				objGame = gameObject;
			}
			return objGame;
		}
	}

	public void OnPress(bool pressed)
	{
		isPressed = pressed;
		if (EnablePressScale)
		{
			transform.localScale = pressed ? Vector3.one * 1.2f : Vector3.one;
		}
	}
}
