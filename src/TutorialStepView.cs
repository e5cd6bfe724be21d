using UnityEngine;

/// <summary>
/// A plain tutorial step: when the hero has come showDistance, the race stops and one of the
/// race screen's drive buttons (button: 0 turn left, 1 turn right, 2 brake left, 3 brake right)
/// is highlighted with the message msg; a press on it goes on.
/// </summary>
public class TutorialStepView : AbstractTutorialView
{
	public int button;

	public int msg;

	public HilightWidget.MsgPosition msgPosition;

	private RaceUI_ButtonX btn;

	public override void Show(TutorialController controller, bool show)
	{
		base.Show(controller, show);
		if (show && isVisible)
		{
			RaceUIImpl ui = controller.raceMgr.raceUI;
			btn = new RaceUI_ButtonX[] { ui.btnTurnLeft, ui.btnTurnRight, ui.btnBrakeLeft, ui.btnBrakeRight }[button];
			selectorLeft = HilightButton(btn, msgPosition, msg, OnPressed);
		}
	}

	private void Update()
	{
		if (isVisible && btn.isPressed)
		{
			OnPressed(btn.cachedGameObject, true);
		}
	}

	private void OnPressed(GameObject go, bool pressed)
	{
		if (pressed && isVisible)
		{
			UnlightButton(btn, selectorLeft);
			Show(tc, false);
			StepDone();
		}
	}
}
