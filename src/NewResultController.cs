/*
 * Shows and scores the end of a race. Create instantiates the result prefab, whose Awake wires the
 * view's buttons to this controller. Init then picks the hero out of the race registers, and
 * AnalyzeResult sends analytics events, decides pass, medals and unlock from the level's race
 * type, saves records and fills the view. Award-rank races take a separate path that only judges a
 * new record and uploads the match. Retry and continue first play a rewarded video, and the rating
 * dialog pays coins and nitro once the player returns more than ten seconds after clicking it.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class NewResultController : AbstractController
{
    void Start()
    {
        PushView(this);
    }

    public override void Update()
    {
        base.Update();
    }

    /// <summary>
    /// Set in Awake from the NewResultView on the same object, so Awake must run before Init and
    /// AnalyzeResult use it.
    /// </summary>
    private NewResultView resultView;

    /// <summary>
    /// Back goes through delBack, which Awake points at ReturnToLevel, so back behaves like the
    /// return button.
    /// </summary>
    public override void Back(GameObject button)
    {
        delBack(button);
    }

    /// <summary>
    /// All racers from the finished race; hero is the one whose vehicle has isHero set, found in
    /// Init.
    /// </summary>
    private RaceRegister[] registers;
    private RaceRegister hero;

    private bool isPass;
    private int medalCount;

    private CarInfo carInfo;

    private UIEventListener.VoidDelegate delBack;

    private void AnalyzeResult()
    {
        UpdateResultUMeng();//更新友盟统计

        LevelInfo levelInfo = LevelInfoManager.GetSelectedLevelInfo();//当前的关卡

        //GID_Tool_N2_1
        if (hero.TotalN2OFireCount > 10)
        {
            // Nitro uses above 10 are pooled as "10"; lower counts are padded to two digits, so 3
            // uses on a level with GID G give "G_N2_03".
            UMengConstant.OnEvent("Tool", string.Format("{0}_N2_{1}", levelInfo.GID, "10"));
        }
        else
        {
            UMengConstant.OnEvent("Tool", string.Format("{0}_N2_{1}", levelInfo.GID, string.Format("{0:D2}", hero.TotalN2OFireCount)));
        }
        //GID_Crash_1
        if (hero.TotalCrashRoadCount > 10)
        {
            // Crash counts follow the same cap and padding; exactly 10 also yields "10" through
            // the else branch.
            UMengConstant.OnEvent("Crash", string.Format("{0}_Crash_{1}", levelInfo.GID, "10"));
        }
        else
        {
            UMengConstant.OnEvent("Crash", string.Format("{0}_Crash_{1}", levelInfo.GID, string.Format("{0:D2}", hero.TotalCrashRoadCount)));
        }
        //GID_GS
        if (GameSettings.ControlWay == (int)GameSettings.ControlWayEnum.GRAVITY)
        {
            // Only the gravity and key control ways are reported; any other ControlWay sends no
            // Drive event for control.
            UMengConstant.OnEvent("Drive", string.Format("{0}_GS", levelInfo.GID));
        }
        //GID_TS
        else if (GameSettings.ControlWay == (int)GameSettings.ControlWayEnum.KEY)
        {
            UMengConstant.OnEvent("Drive", string.Format("{0}_TS", levelInfo.GID));
        }
        //GID_Near
        if (GameSettings.DriveView == 0)
        {
            UMengConstant.OnEvent("Drive", string.Format("{0}_Near", levelInfo.GID));
        }
        //GID_Far
        else if (GameSettings.DriveView == 1)
        {
            UMengConstant.OnEvent("Drive", string.Format("{0}_Far", levelInfo.GID));
        }

        // Award-rank races skip exam use, medals, unlocking and record saving, and return after
        // the upload.
        if (SceneConstant.isAwardRank)
        {
            bool isnewrecord = false;
            float recordTime = levelInfo.RecordTime;
            // A stored time of zero or less means no record yet; a record of 62.5 beaten by a time
            // of 60 is also new.
            if (recordTime <= 0 || hero.totalTime < recordTime)
            {
                isnewrecord = true;
            }
            if (isnewrecord)
            {
                NGUITools.PlaySound(winAudio, NGUITools.soundVolume);
            }
            else
            {
                NGUITools.PlaySound(loseAudio, NGUITools.soundVolume);

            }
            // standing is zero-based, so first place is passed to the view as 1; this path never
            // unlocks or awards medals.
            resultView.UpdateResult(isnewrecord, hero.standing + 1, hero, registers, false, 0);

            // The race's result goes to the match, then its replay under the name the server gives.
            OnlineController.Instance.UploadMatchRecode(OnMatchRecodeUploaded, hero.TotalN2OFireCount, hero.TotalCrashRoadCount, hero.totalTime);
            return;
        }

        // UseExam runs before the result is judged, so a failed race still uses an attempt.
        LevelInfoManager.UseExam(levelInfo.Id);//所有的比赛次数减1

        NGUITools.PlaySound(resultAudio, NGUITools.soundVolume);

        // These locals shadow the fields of the same name; a race type not matched below leaves
        // the race failed with no medals.
        bool isPass = false;//默认没通过
        bool isUnlock = false;//默认模式没解锁
        int medalCount = 0;//默认获取圣杯物品个数为0
        switch (levelInfo.RaceType.Id)
        {
            case RaceType.RANK_NORMAL://赛道第一

                // Top three pass; medals are 3 - standing, so 1st, 2nd and 3rd earn 3, 2 and 1.
                if (hero.standing < 3)//若在4个用户玩家中胜出
                {
                    isPass = true;//标识为通过
                    if (levelInfo.ChapterId != 9)
                    {
                        medalCount = 3 - hero.standing;//获得奖杯数                    
                        if (levelInfo.UnlockStars == 0)
                        {
                            isUnlock = true;
                        }
                    }
                }
                break;

            case RaceType.RANK_HARD://计时挑战

                if (hero.finishedStatus == RaceConst.RACE_FINISHED_SUCCESS)//若在指定时间内完成比赛
                {
                    isPass = true;//标识为通过
                    if (levelInfo.ChapterId != 9)//如果不是考试关卡
                    {
                        // TimeLimitPassStandard must hold at least two times; with 60 and 80, a
                        // time of 50 earns 3 medals, 70 earns 2 and 90 earns 1, still a pass since
                        // the race finished in time.
                        if (hero.totalTime < levelInfo.TimeLimitPassStandard[0])//若总用时小于第一关卡规定时间
                        {
                            medalCount = 3;
                        }
                        else if (hero.totalTime < levelInfo.TimeLimitPassStandard[1])//若总用时小于第二关卡规定时间
                        {
                            medalCount = 2;
                        }
                        else
                        {
                            medalCount = 1;
                        }

                        if (levelInfo.UnlockStars == 0)
                        {
                            isUnlock = true;
                        }
                    }
                }
                break;

            case RaceType.RANK_REALISTIC://障碍赛

                // Needs a successful finish in first or second place, giving 3 or 2 medals.
                if (hero.finishedStatus == RaceConst.RACE_FINISHED_SUCCESS && hero.standing < 2)//若没有跨区域且胜出
                {
                    isPass = true;//标识为通过
                    if (levelInfo.ChapterId != 9)//如果不是考试关卡
                    {
                        medalCount = 3 - hero.standing;//获得物品数量         
                        if (levelInfo.UnlockStars == 0)
                        {
                            isUnlock = true;
                        }
                    }
                }
                break;

        }
        //第九章比赛判断
        if (levelInfo.ChapterId == 9)
        {
            // Exam levels add a stricter rule on top of the race type's: anything but first place
            // fails.
            if (hero.standing != 0)
            {
                isPass = false;
            }
        }

        //玩家每过6关弹出好评窗口
        if (levelInfo.ChapterId != 9 && levelInfo.Id % 6 == 5 && GameSettings.IsRated != 1)
        {
            // Shown on levels whose Id leaves 5 when divided by 6 (5, 11, 17), pass or fail, until
            // the player has rated; RateGame is the dialog's rate action.
            ComponentConstant.CreateRateDialog(null, resultView.parentPan, this, null, RateGame, null);
        }

        //判断是否要保存总时长数据
        float recordTime_total = levelInfo.RecordTime;
        // Only a pass moves MaxRaceLevelPassed to this GID, and saves a record when none exists or
        // the new time is lower.
        if (isPass)
        {
            GameSettings.MaxRaceLevelPassed = levelInfo.GID;//更新最大经过关卡
            if (recordTime_total <= 0 || hero.totalTime < recordTime_total)
            {
                //若经过第一次时或总时长小于保存的，则保存当前总时间
                levelInfo.SaveRecord(hero);
            }
        }

        resultView.UpdateResult(isPass, hero.standing + 1, hero, registers, isUnlock, medalCount);

        if (isPass)
        {
            // The passed Id becomes the current exam or current level that ShowOnlineView opens.
            if (levelInfo.ChapterId == 9)
            {
                ViewOnline.CurrentExam = levelInfo.Id;
            }
            else
            {
                ViewOnline.CurrentLevel = levelInfo.Id;
            }
            NGUITools.PlaySound(winAudio, NGUITools.soundVolume);

            OnlineController.Instance.UpdateAll();
        }
        else
        {
            NGUITools.PlaySound(loseAudio, NGUITools.soundVolume);
        }
    }

    /// <summary>
    /// The replay file is sent only when both the request error and the server's status are
    /// ERROR_OK.
    /// </summary>
    private void OnMatchRecodeUploaded(object req, object res, int error)
    {
        ResponseAwardRankRecode answer = (ResponseAwardRankRecode)res;
        if (error == Constant.ERROR_OK && answer.status == Constant.ERROR_OK)
            OnlineController.Instance.UploadRecodeFile(null, answer.recordPath);
    }

    /// <summary>
    /// 回到车库
    /// </summary>
    /// <param name="button"></param>
    private void BackToCarView(GameObject button)
    {
        CarController.entry = 3;
        SceneConstant.ShowCommonScene(1);
    }

    private void Continue(GameObject button)
    {
	// The close callback does the continue step; the ShowResult is not checked, so a skipped video
	// continues the same way.
	ShowOptions options=new ShowOptions();
         options.resultCallback=OnVideoClosed_Continue;
	PlatformUtil.Instance.QX_ShowVideo("rewardedVideo",options);
    }
    public void OnVideoClosed_Continue(ShowResult result)
    {
        // adCounter is static, so it counts across every result screen; the 3rd, 6th and 9th
        // continue each add an interstitial.
        adCounter++;
        if (adCounter % 3 == 0)
        {
            PlatformUtil.Instance.QX_ShowInterstitial();
        }
        //实现在播放完广告之后再做vedioclosed里面的操作
        if (LevelInfoManager.GetSelectedLevelInfo().ChapterId == 9)
        {
            SceneConstant.ShowCommonScene(2);
        }
        else
        {
            ReturnToLevel(null);
        }
    }
    /// <summary>
    /// Instantiating the prefab runs Awake on its controller, so the view delegates exist before
    /// Init scores the race.
    /// </summary>
    public static AbstractController Create(RaceRegister[] registers)
    {
        GameObject resultObject = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefab/View/NewViewResult"));
        resultObject.GetComponent<NewResultController>().Init(registers);

        return resultObject.GetComponent<NewResultController>();
    }

    /// <summary>
    /// Registers must include a vehicle with isHero set, or hero stays null when AnalyzeResult
    /// reads it; with several, the last found wins.
    /// </summary>
    private void Init(RaceRegister[] registers)
    {
        this.registers = registers;

        for (int i = 0; i < this.registers.Length; i++)
        {
            RaceRegister register = registers[i];
            if (register.vehicle.isHero)
            {
                hero = register;
                carInfo = register.vehicle.carInfo;
            }
        }

        AnalyzeResult();
    }

    private void NextLevel(GameObject btn)
    {
        // When the next Id is the first exam level, the main scene is shown instead of starting
        // it; otherwise Id 12 leads to 13.
        if (LevelInfoManager.GetSelectedLevelInfo().Id + 1 == LevelInfoManager.GetExamChapter().LevelInfos[0].Id)//若当前本地关卡的下一个等于本地考试关卡的id时
        {
            SceneConstant.ShowCommonScene(0);//显示主场景
        }
        else
        {
            LevelInfoManager.SetSelectedLevelInfo(LevelInfoManager.GetSelectedLevelInfo().Id + 1);//设置当前关卡为选中的下一关关卡
            LevelInfo levelInfo = LevelInfoManager.GetSelectedLevelInfo();//获取选中的下一个关卡信息
            VehicleInfo heroInfo = new VehicleInfo(true, GameSettings.HeroName, GameSettings.HeroHead, CarInfoManager.GetCurrentCarInfo());//获取当前英雄信息
            AIInfo[] aiInfos = AIInfoManager.GetAIInfosByLevelId(levelInfo.Id);//获取对应关卡数的AI信息
            // The racer count is the new level's AI count plus one for the hero.
            RaceGhostManager.StartNornalLevel(RaceConfig.GetLevelConfig(levelInfo, heroInfo), heroInfo, aiInfos.Length + 1, true);
        }
    }

    /// <summary>
    /// Time of the rate click, or 0 when no reward is pending.
    /// </summary>
    private float savedRateTime;

    /// <summary>
    /// 玩家在点弹出的喜欢窗口的时候，计算是否活跃超过10s
    /// </summary>

    private void OnApplicationPause(bool isPause)
    {
        // A click at 100 s and a return at 112 s pays; a return at 105 s does not and leaves the
        // reward pending for a later resume.
        if (savedRateTime > 0 && !isPause && (Time.realtimeSinceStartup - savedRateTime ) > 10f)
        {
            // IsRated keeps the rating dialog from appearing again, and clearing savedRateTime
            // keeps the reward from being paid again.
            GameSettings.IsRated = 1;
            savedRateTime = 0;

            ToastWidget.Toast(resultView.parentPan, "add 10000 coins and 10 nitros");

            GameSettings.AddCountCoin(10000);
            GameSettings.AddCountN2O(10);
        }
    }

    public AudioClip resultAudio;
    public AudioClip winAudio;
    public AudioClip loseAudio;
    public AudioClip starAudio;

    protected void PlayStarSound()
    {
        NGUITools.PlaySound(starAudio, NGUITools.soundVolume);
    }

    private void RateGame(GameObject go)
    {
        // Recording the time arms the reward check in OnApplicationPause.
        savedRateTime = Time.realtimeSinceStartup;
        //评论地址
        Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_APP_ID");
    }

    private void Retry(GameObject button)
    {
	ShowOptions options=new ShowOptions();
         options.resultCallback=OnVideoClosed_Retry;
	PlatformUtil.Instance.QX_ShowVideo("rewardedVideo",options);
    }
	
    public void OnVideoClosed_Retry(ShowResult result)
    {
        // Exam levels must buy a ticket before RetrySuccess runs; other levels retry at once.
        if (LevelInfoManager.GetSelectedLevelInfo().ChapterId == 9)
        {
            BuyInfoModel.Buy(LevelInfoManager.GetSelectedLevelInfo().TicketInfo.BuyInfo, this, RetrySuccess, null, false);
        }
        else
        {
            RetrySuccess(null);
        }
    }

    private void RetrySuccess(string msg)
    {
        // The result screen is removed and destroyed before the race restarts; exam levels also
        // call BuyExam with their Id.
        Remove();
        UnityEngine.Object.Destroy(this.gameObject);
        if (LevelInfoManager.GetSelectedLevelInfo().ChapterId == 9)
        {
            LevelInfoManager.BuyExam(LevelInfoManager.GetSelectedLevelInfo().Id);
        }
        RaceManager.instance.raceUI.RestartRace();
    }

    private void ReturnToLevel(GameObject btn)
    {
        SceneConstant.ShowCommonScene(0);
    }

    private void ShowOnlineView(GameObject go)
    {
        if (LevelInfoManager.GetSelectedLevelInfo().ChapterId == 9)
        {
            // The exam tab gets this exam Id and the stored current level; the level tab gets this
            // level Id and the stored current exam.
            ViewOnline.Show(null, resultView.parentPan, ViewOnline.TabEnum.Exam, ViewOnline.CurrentLevel, LevelInfoManager.GetSelectedLevelInfo().Id);
        }
        else
        {
            ViewOnline.Show(null, resultView.parentPan, ViewOnline.TabEnum.Level, LevelInfoManager.GetSelectedLevelInfo().Id, ViewOnline.CurrentExam);
        }
    }

    private static int adCounter = 0;
    void Awake()
    {
        this.resultView = GetComponent<NewResultView>();
        this.resultView.delBackToCarView = BackToCarView;
        this.resultView.delRetry = Retry;
        this.resultView.delContinue = Continue;
        this.resultView.delReturnToLevel = ReturnToLevel;
        this.resultView.delViewOnline = ShowOnlineView;
        this.resultView.delNextLevel = NextLevel;
        this.delBack = ReturnToLevel;

    }

    /// <summary>
    /// 打开结果视图的时候，更新友盟的帧率统计
    /// </summary>

    private void UpdateResultUMeng()
    {
        LevelInfo levelInfo = LevelInfoManager.GetSelectedLevelInfo();

        // Chapters 9 and 0 send the per-level FPS event once per GID, guarded by a PlayerPrefs
        // flag keyed "FPSR" plus the GID.
        if (levelInfo.ChapterId == 9 || levelInfo.ChapterId == 0)
        {
            string key = "FPSR" + levelInfo.GID;
            if (PlayerPrefs.GetInt(key, 0) == 0)
            {
                PlayerPrefs.SetInt(key, 1);
                UMengConstant.OnEvent("FPSR", string.Format("{0}_FPS_{1}_{2}", levelInfo.GID
                    , UMengConstant.FormatFPS(FPSCounter2.minimumFPS, FPSCounter2.averageFPS), QualityManager.GetQualityLevel()));

            }
        }
        // The FPSC event, pairing QualityManager and FPSCounter2 readings with the quality level,
        // is sent only while its PlayerPrefs flag is 0.
        if (PlayerPrefs.GetInt("FPSC",0)==0)
        {
            PlayerPrefs.SetInt("FPSC", 1);
            UMengConstant.OnEvent("FPSC",string.Format("FPS_{0}_{1}_{2}",UMengConstant.FormatFPS(QualityManager.minimumFPS,
                QualityManager.averageFPS),UMengConstant.FormatFPS(FPSCounter2.minimumFPS, FPSCounter2.averageFPS),QualityManager.GetQualityLevel()));
        }
    }
}
