using UnityEngine;

/// <summary>
/// The tutorial of a guide level: shows its steps one after another as the hero reaches each
/// step's distance, and saves the level's GuideFinished flag when the last one is done.
/// </summary>
public class TutorialController : MonoBehaviour
{
	public GameObject cameraObject;

	public GameObject effectButtonSelected;

	public RaceManager raceMgr;

	private AbstractTutorialView[] steps;

	private int currentStep;

	private void Awake()
	{
		steps = GetComponentsInChildren<AbstractTutorialView>();
		foreach (AbstractTutorialView step in steps)
		{
			step.gameObject.SetActive(false);
		}
		gameObject.SetActive(false);
	}

	private void Update()
	{
		if (currentStep < steps.Length && !steps[currentStep].isVisible && raceMgr.Status == RaceStatus.Racing
			&& raceMgr.hero.wayKnow.passDistance >= steps[currentStep].showDistance)
		{
			steps[currentStep].Show(this, true);
		}
	}

	public void Switch2NextStep()
	{
		currentStep++;
		if (currentStep < steps.Length)
		{
			return;
		}
		switch (LevelInfoManager.GetSelectedLevelInfo().Id)
		{
		case 0:
			RaceConst.GuideFinished_LEVEL_11 = true;
			break;
		case 1:
			RaceConst.GuideFinished_LEVEL_12 = true;
			break;
		case 2:
			RaceConst.GuideFinished_LEVEL_13 = true;
			break;
		case 8:
			RaceConst.GuideFinished_LEVEL_23 = true;
			break;
		case 15:
			RaceConst.GuideFinished_LEVEL_34 = true;
			break;
		}
		gameObject.SetActive(false);
	}
}
