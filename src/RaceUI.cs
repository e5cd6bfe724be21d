/*
 * Declares the window operations a race screen must provide, taking its RaceManager through Setup.
 * Most windows come as Show/Hide pairs, and the help tutorial has start, continue, suspend and
 * stop calls, with ShowHelp returning its TutorialController.
 */
using UnityEngine;

public interface RaceUI 
{
    void Setup(RaceManager mgr);
  
    void Reset();
	
    void ShowCountDown(int clock);

    void ShowFinishedWindow();

    void HideFinishedWindow();

    void ShowPauseWindow();

    void HidePauseWindow();

    void ShowSettingWindow();

    void HideSettingWindow();

    TutorialController ShowHelp();

    void ContinueHelp();

    void StopHelp();
	
    /// <summary>
    /// 中断tutorial到输入的状态，但保留状态
    /// </summary>
    void SuspendHelp();
	
    void ShowRacingWindow(bool showGo);

    void HideRacingWindow();

    void NewLap(int lap);
	
    void ShowHeroEventMessage(StrategyManager.HeroEvent evt);
	
    void FlashScreen(UIEventListener.VoidDelegate hdlr);

    void RestartRace();

    void ContinueRace(); //继续
}
