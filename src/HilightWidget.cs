using UnityEngine;

/// <summary>
/// The highlight over a button that a tutorial points at: a message beside it and the button's press handler.
/// </summary>
public class HilightWidget : MonoBehaviour
{
	public enum MsgPosition
	{
		Left,
		Right,
	}

	public UILabel labelMsg;
	public float msgOffset = 200f;

	public void SetMessage(string msg, MsgPosition position)
	{
		labelMsg.text = msg;
		labelMsg.transform.localPosition = new Vector3(position == MsgPosition.Left ? -msgOffset : msgOffset, 0f, 0f);
	}

	public void SetPressedHandler(UIEventListener.BoolDelegate hdlr)
	{
		UIEventListener.Get(gameObject).onPress = hdlr;
	}
}
