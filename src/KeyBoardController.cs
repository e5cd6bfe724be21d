/*
 * Lets the keyboard drive four race UI buttons. Once RaceManager and its raceUI exist, Update
 * builds the key table and tracks a phase for each key. It then forwards each press and release to
 * the matching button's OnPress.
 */
using UnityEngine;

public class KeyBoardController : MonoBehaviour
{
	void Initalize()
	{
		// This is built lazily, not in a field initializer, because the buttons come from
		// RaceManager.instance, which may not exist yet.
		ControlBtn = new TestControlBtn[] 
		{		
			new TestControlBtn{Key = KeyCode.LeftArrow, Phase = TouchPhase.Canceled,Button = RaceManager.instance.raceUI.btnTurnLeft,UIPos=new Vector2(95,205)},
			new TestControlBtn{Key = KeyCode.RightArrow, Phase = TouchPhase.Canceled,Button = RaceManager.instance.raceUI.btnTurnRight,UIPos=new Vector2(860,190)},
			new TestControlBtn{Key = KeyCode.A, Phase = TouchPhase.Canceled,Button = RaceManager.instance.raceUI.btnBrakeLeft,UIPos=new Vector2(260,72)},
			new TestControlBtn{Key = KeyCode.D, Phase = TouchPhase.Canceled,Button = RaceManager.instance.raceUI.btnBrakeRight,UIPos=new Vector2(710,72)}
		};
	}
	private class TestControlBtn
	{
		public KeyCode Key;
        	public TouchPhase Phase;        	
		public RaceUI_ButtonX Button;
		public Vector2 UIPos;
    	}
    	private TestControlBtn[] ControlBtn;
    	
    	void Update()
    	{
		if (RaceManager.instance == null || RaceManager.instance.raceUI == null)
		{
		    	return;
		}
		if(ControlBtn == null)
		{
			Initalize();
		}
		int count = ControlBtn.Length;
		for (int i = 0; i < count; i++)
		{
			TestControlBtn control = ControlBtn[i];
			if (Input.GetKeyDown(control.Key))
			{
			    	// A fresh press goes from Canceled to Began, and any other phase goes to
			    	// Moved.
			    	if (control.Phase == TouchPhase.Canceled)
			        	control.Phase = TouchPhase.Began;
			    	else
			        	control.Phase = TouchPhase.Moved;
			}
			
			if (Input.GetKeyUp(control.Key))
			    control.Phase = TouchPhase.Canceled;
			// If a key goes down and up in the same frame, the phase ends as Canceled, so OnPress
			// receives false.
			if (Input.GetKeyDown(control.Key) || Input.GetKeyUp(control.Key))
			    control.Button.OnPress(control.Phase != TouchPhase.Canceled);
		}
	}
}
