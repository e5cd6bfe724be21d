using UnityEngine;

/// <summary>
/// Attaching this script to an object lets you simulate a button click when a specified keyboard key gets pressed or released.
/// </summary>

[AddComponentMenu("Game/UI/Button Key Binding")]
public class UIButtonKeyBinding : MonoBehaviour
{
	public KeyCode keyCode;

	void Update ()
	{
		// Skipped while a text field has focus, so typing does not fire the binding.
		if (!UICamera.inputHasFocus)
		{
			if (keyCode == KeyCode.None) return;

			if (Input.GetKeyDown(keyCode))
				SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);

			if (Input.GetKeyUp(keyCode))
			{
				// Release sends the unpress and then a click, as a pointer release would.
				SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
				SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
