/*
 * Slide-in banner that reports a finished race's reward and hides itself when its animation ends.
 * SetContent fills the labels and sprites from a level, or from the current grand-prix entity, and
 * enabling the object restarts the animation. Update runs the AnimationStep array in order, one
 * step at a time, on a shared clock. Each step starts at its startTime, slides its target along x,
 * then snaps to xTo and hands over to the next.
 */
using UnityEngine;
using System;

public class AwardHintWidget : AbstractWidget
{
	[System.Serializable]
	public class AnimationStep
	{
		/// <summary>
		/// use localPosition.x only, only move on x axis
		/// </summary>
		public Transform target;
		public float xFrom;
		public float xTo;
		public float startTime;
		public float duration;
		public AudioClip sound;
		private bool working = false;
		
		/// <summary>
		/// Marks the step as running so Update starts interpolating, and plays its sound once.
		/// </summary>
		public void Enter()
		{
            working = true;
            if (sound != null)
            {
                NGUITools.PlaySound(sound);
            }
		}
		
		public void Leave()
		{
			MoveTarget2(xTo);
		}
		
		public void Move2xFrom()
		{
			MoveTarget2(xFrom);
		}
		
		private void MoveTarget2(float x)
		{
			Vector3 v = target.localPosition;
			v.x = x;
			target.localPosition = v;
		}
		
		public void Reset()
		{
			working = false;
		}
		
		public void Update(float currentTime)
		{
			if (working)
			{
				float time = currentTime - startTime;
				// Mathf.Lerp clamps its factor to 0..1, so with startTime 1, duration 0.5 and a
				// clock of 1.25 the target sits halfway from xFrom to xTo.
				float lerpX = Mathf.Lerp(xFrom, xTo, time / duration);
				MoveTarget2(lerpX);
			}
		}
		
		public bool isWorking { get { return working; } }
	}
	/// <summary>
	/// steps
	/// </summary>
	public AnimationStep[] animationSteps;
	
	public UISprite spriteMode;
	public UISprite spriteSkill;
	public UISprite spriteAward;
	public UILabel labelMode;
	public UILabel labelItem1;
	public UILabel labelItem2;
	public GameObject widgetCoins;
	public GameObject widgetSkill;
	
	private float currentTime = 0f;
	private int currentStep = 0;
	
	private void OnEnable()
	{
		currentTime = 0f;
		currentStep = 0;
		
		foreach (AnimationStep step in animationSteps)
		{
			step.Reset();
		}
		// On enable only the first half of the steps are placed at xFrom; the rest keep their
		// current position until they run.
		int halfLength = animationSteps.Length / 2;
		for (int i = 0; i < halfLength; i++)
		{
			animationSteps[i].Move2xFrom();
		}
	}
	
	/**
	 * 根据传入的奖励金币 显示金币部分
	 * Displays the player coin to part prize money
	 */
	private void SetAwardCoin(int coins)
	{
		// Zero or negative coins hide the coin row.
		if (coins > 0)
		{
			labelItem2.text = string.Format(i18n.GetString(115), coins); 
			widgetCoins.SetActive(true);
		} else
		{
			widgetCoins.SetActive(false);
		}
	}
	
	/**
	 * 传入的技能值显示技术部分
	 * Into the display of the technical part of skills
	 */
	private void SetAwardSkillPoint(int skill)
	{
		// Uses the skill text 116 and the current medal icon.
		SetAwardSkillPoint(skill, 116, ArchiveInfoManager.GetCurrentArchivement().Icon);
	}

	/**
	 * 传入的技能值显示技术部分
	 * Into the display of the technical part of skills
	 */
	private void SetAwardSkillPoint(int skill, int strDesc, string icon)
	{
		if (skill > 0)
		{
			labelItem1.text = string.Format(i18n.GetString (strDesc), skill);
			spriteSkill.spriteName = icon;
			widgetSkill.SetActive(true);
		} else
		{
			widgetSkill.SetActive(false);
		}
	}
    
	public void SetContent(LevelInfo info)
    {
        if (SceneConstant.isAwardRank)
        { 
			spriteMode.spriteName = RaceManager.instance.raceUI.spriteRaceMode.spriteName;
			labelMode.text = "[FFFF00]" + i18n.GetString(374) + "[-]  " + i18n.GetString(217);
			widgetSkill.SetActive(false);

			// Grand-prix results show no skill points; the coin row takes the skill row's position
			// and shows the entity's highest award text.
			labelItem2.text = AwardRankManager.CurrentEntity.GetHightestAward();
			widgetCoins.SetActive(true);
			widgetCoins.transform.localPosition = widgetSkill.transform.localPosition;
        }
		else if (info.ChapterId == ChapterInfoData.CHAPTER_EXAM)
		{
            // In the exam chapter, the level offset from the first exam level plus one picks the
            // medal icon, e.g. the second exam level shows rank index 2.
            int archiveId = info.Id - LevelInfoManager.GetExamChapter().LevelInfos[0].Id + 1;
			SetModeDescription(383, 384);
			SetAwardSkillPoint(info.CurrentMostSkillPoint, 116, ArchiveInfoData.datas[archiveId].Icon);
			SetAwardCoin(info.CurrentMostCoin);	
		} else
		{
			SetAwardSkillPoint(info.CurrentMostSkillPoint);
			SetAwardCoin(info.CurrentMostCoin);	
			switch (info.RaceType.Id)
			{
			case RaceType.RANK_NORMAL:
				SetModeDescription(374, 377);
				break;
				
			case RaceType.RANK_HARD:
				SetModeDescription(375, 378);	
				break;
				
			case RaceType.RANK_REALISTIC:
				SetModeDescription(376, 379);	
				break;
				
			// Other race types leave the mode sprite and label as they were.
			default:
				break;
			}
		}
	}
	
	/**
	 * 设置奖励说明
	 * To give an explanation
	 */
	private void SetModeDescription(int mode, int desc)
	{
		spriteMode.spriteName = RaceManager.instance.raceUI.spriteRaceMode.spriteName;
		labelMode.text = "[FFFF00]" + i18n.GetString(mode) + "[-]  " + i18n.GetString(desc);
	}
	
	private void Update()
	{
		// Once the last step has left, the widget deactivates; OnEnable resets the clock and the
		// steps for the next showing.
		if (currentStep >= animationSteps.Length)
		{
			gameObject.SetActive(false);
		}
		else
		{
			float deltaTime = RealTime.deltaTime;
			// Clamping the frame time to 0.1 seconds keeps a long hitch from skipping whole steps.
			if (deltaTime > 0.1f)
			{
				deltaTime = 0.1f;
			}
			currentTime += deltaTime;
			if (animationSteps[currentStep].isWorking)
			{
				// Only one step changes per frame, so the next step can begin no earlier than the
				// following frame.
				if (currentTime >= animationSteps[currentStep].startTime + animationSteps[currentStep].duration)
				{
					animationSteps[currentStep].Leave();
					currentStep += 1;
				}
				else
				{
					animationSteps[currentStep].Update(currentTime);
				}
			}
			else
			{
				if (currentTime >= animationSteps[currentStep].startTime)
				{
					animationSteps[currentStep].Enter();
				}
			}
		}
	}
}
