/*
 * Keeps the player's settings and progress in static fields and mirrors each change to
 * PlayerPrefs. LoadData must run first: it reads every cached key with a default, initializes the
 * info managers, and only then sets isLoaded. Before that, getters return zero or null, and
 * CountCoin and CountN2O would pass null to int.Parse and throw. Each property setter updates its
 * field and then writes its key at once, so callers should write through the properties. Per-item
 * state such as chapter, level, paint and car flags and play counts is not cached: it is read and
 * written straight to PlayerPrefs under keys built by Constant, with 1 meaning true and -1 meaning
 * false.
 */
using UnityEngine;

public class GameSettings {

	/// <summary>
	/// Default for signInDataTime when no sign-in has been saved.
	/// </summary>
	public const string ZERO_TIME = "01/01/2000 00:00:00";
	public const string GP_URL = "https://play.google.com/store/apps/details?id=com.example.car.cityracing";


	/// <summary>
	/// Guards LoadData so it runs once per process; it becomes true only after every field and
	/// manager has been loaded.
	/// </summary>
	public static bool isLoaded = false;

    /// <summary>
    /// Not persisted, so it starts false on each run until CheckGravitySensor or the
    /// GravitySensorEnable setter turns it on; the ControlWay getter depends on it.
    /// </summary>
    private static bool gravitySensorEnable = false;

	/// <summary>
	/// Exposed only through the read-only ProtocolVer and never written to PlayerPrefs.
	/// </summary>
	private static  int protocolVer = 1002;
	


	private static int loginDayCount;


	/// <summary>
	/// In each of these enums DEFAULT shares the value 1 with the second member, so a DEFAULT
	/// default loads as ON, KEY or STANDARD; the values are stored as plain ints.
	/// </summary>
	public enum PayWayEnum {
		DEFAULT = 1,
		OFF = 0,
		ON = 1
	}
	
	public enum ControlWayEnum {
		DEFAULT = 1,
		GRAVITY = 0,
		KEY = 1
	}

	public enum DriveViewEnum {
		DEFAULT = 1,
		OVERLOOK = 0,
		STANDARD = 1
	}
	
	public enum SwitchEnum {
		DEFAULT = 1,
		OFF = 0,
		ON = 1
	}
	
	
	private static int avatarIndex;
	
	private static  int dailyCheckinAutoAlert;
	
	private static  int firstPay;
	
	private static int isFirstGame;
	
	private static int isCharged;
	
	private static int mainCarId;
	
	/// <summary>
	/// LoadData defaults this to PayWayEnum.OFF (0).
	/// </summary>
	private static  int payWay;

//Game Setting
	//控制方式
	private static  int controlWay;
	//视角
	private static  int driveView;
	//背景音乐开关
	private static  int musicSwitch;
	//音效开关
	private static  int soundSwitch;
	//流畅度开关
	private static  int fluencySwitch;
	
	//金币数量
	private static  string countCoin;
	
	//N2O数量
	private static string countN2O;

	//Hero名
	private static  string heroName;
	//姓名
	private static string realName;
	//手机号码
	private static string phoneNumber;

	/// <summary>
	/// Persisted under the key "hero_has_write", not a key matching its own name.
	/// </summary>
	private static int hasPopup;

	private static  string heroHead;
	
	private static  string phoneModel;
	
	private static  string firstLaunchTime;
	
	private static  string launchTime;
	
	private static string signInDataTime;
	
	//签到总数，累积的
	private static int countSignIn;
	
	//当天签到数
	private static int countSigninContinue;
	
	//奖牌
	private static  int countMedal;
	
	//关卡章节当前Page
	private static  int indexNormalLevelPage;
	
	//挑战赛当前Page
	private static  int indexExamPage;
	
	//level列表处于Grid中的ItemIndex
	private static  int indexLevelItem;
	
	//Car列表处于Grid中的ItemIndex
	private static  int indexCarItem;

	/// <summary>
	/// LoadData defaults this to -1 when the key is unset.
	/// </summary>
	private static int anyRaceLevelPassed;

	/// <summary>
	/// Public field: assigning it directly skips PlayerPrefs, while the MaxRaceLevelPassed property
	/// persists the change.
	/// </summary>
	public static int maxRaceLevelPassed;

	private static string chapterNew;
	
	
	/*-------------------------------
	 * Interface Increaser
	 -------------------------------*/
	
	public static  void AddCountCoin(int count) {
		// Reads through the parsing getter and writes back through the setter, so the new total is
		// saved; unlike SubCountCoin there is no balance check, so a negative count can take the
		// total below zero.
		CountCoin += count;
	}

	public static  void AddCountMedal(int count) {
		// Updates the field first, then assigns it back through the property only so that the new
		// total is saved.
		countMedal += count;
		CountMedal = countMedal;
	}

	public static  void AddCountN2O(int count) {
		CountN2O += count;
	}
	
	public static  void AddIndexExamPage() {
		// Cycles through the exam chapter's levels; with 4 levels, page 3 goes to 4 and then wraps
		// to 0, and both values are written.
		IndexExamPage++;
		if (IndexExamPage >= LevelInfoManager.GetExamChapter().LevelInfos.Count)
			IndexExamPage = 0;
	}

	public static  void AddIndexLevelPage() {
		// Keeps the level page in 0..8: page 8 becomes 9 and then wraps to 0, matching
		// SubIndexLevelPage.
		IndexLevelPage++;
		if (IndexLevelPage >= 9)
			IndexLevelPage = 0;
	}
	
	public static void AddLevelPlayCount(int levelId)
	{
		// Read-modify-write; an unset key reads as 0, so the first call stores 1.
		SetLevelPlayCount(levelId, GetLevelPlayCount(levelId)+1);
	}

	/*-------------------------------
	 * Setter & Getter
	 -------------------------------*/
	public static  int AnyRaceLevelPassed
	{
		get { return GameSettings.anyRaceLevelPassed; }
		set { 
			GameSettings.anyRaceLevelPassed = value;
			PlayerPrefs.SetInt("any_race_level_passed", GameSettings.anyRaceLevelPassed);
		}
	}
	
	public static  int AvatarIndex
	{
		get { return GameSettings.avatarIndex; }
		set { 
			GameSettings.avatarIndex = value; 
			PlayerPrefs.SetInt("avatar_index", GameSettings.avatarIndex);
		}
	}
	
	public static  string ChapterNew
	{
		get { return GameSettings.chapterNew; }
		set { 
			GameSettings.chapterNew = value;
			PlayerPrefs.SetString("chapter_new", GameSettings.chapterNew);
		}
	}

	public static  int ControlWay
	{
		get { 
			// With no sensor detected, a stored GRAVITY choice (0) is switched to KEY (1) and
			// saved. Reading this before CheckGravitySensor has run therefore downgrades the saved
			// choice, and it stays KEY even if a sensor is detected later.
			if (!GameSettings.GravitySensorEnable && GameSettings.controlWay == (int)GameSettings.ControlWayEnum.GRAVITY) {
				GameSettings.controlWay = (int)GameSettings.ControlWayEnum.KEY;
				PlayerPrefs.SetInt("control_way", GameSettings.controlWay);
			}
			return GameSettings.controlWay; 
		}
		set { 
			GameSettings.controlWay = value; 
			PlayerPrefs.SetInt("control_way", GameSettings.controlWay);
		}
	}
	
	public static  int CountCoin
	{
		// Coins are cached as a string and parsed on every read, so this throws if LoadData has
		// not run or the stored text is not an integer.
		get { return int.Parse(GameSettings.countCoin); }
		set { 
			GameSettings.countCoin = value.ToString(); 
			PlayerPrefs.SetString("count_coin", GameSettings.countCoin);
		}
	}
	
	public static  int CountMedal
	{
		get { return GameSettings.countMedal; }
		set { 
			GameSettings.countMedal = value; 
			PlayerPrefs.SetInt("count_medal", GameSettings.countMedal);
		}
	}

	
	public static  int CountN2O
	{
		get { return int.Parse(GameSettings.countN2O); }
		set { 
			GameSettings.countN2O = value.ToString(); 
			PlayerPrefs.SetString("count_n2o", GameSettings.countN2O);
		}
	}
	
	public static  int CountSignIn
	{
		get { return GameSettings.countSignIn; }
		set {
			GameSettings.countSignIn = value;
			PlayerPrefs.SetInt("count_signin", GameSettings.countSignIn);
		}
	}
	
	public static  int CountSigninContinue
	{
		get { return GameSettings.countSigninContinue; }
		set { 
			GameSettings.countSigninContinue = value; 
			PlayerPrefs.SetInt("count_signin_continue", GameSettings.countSigninContinue);
		}
	}
	
	public static  int DailyCheckinAutoAlert
	{
		get { return GameSettings.dailyCheckinAutoAlert; }
		set { 
			GameSettings.dailyCheckinAutoAlert = value; 
			PlayerPrefs.SetInt("daily_checkin_auto_alert", GameSettings.dailyCheckinAutoAlert);
		}
	}

	public static  int DriveView
	{
		get { return GameSettings.driveView; }
		set { 
			GameSettings.driveView = value; 
			PlayerPrefs.SetInt("drive_view", GameSettings.driveView);
		}
	}
	
	public static  string FirstLaunchTime
	{
		get { return GameSettings.firstLaunchTime; }
		set { 
			GameSettings.firstLaunchTime = value; 
			PlayerPrefs.SetString("first_launch_time", GameSettings.firstLaunchTime);
		}
	}

	public static int FirstPay
	{
		get { return GameSettings.firstPay; }
		set { 
			GameSettings.firstPay = value; 
			PlayerPrefs.SetInt("first_pay", GameSettings.firstPay);
		}
	}

	public static  int FluencySwitch
	{
		get { return GameSettings.fluencySwitch; }
		set { 
			GameSettings.fluencySwitch = value; 
			PlayerPrefs.SetInt("fluency_switch", GameSettings.fluencySwitch);
		}
	}

    /// <summary>
    /// Changes only the in-memory flag; nothing is saved.
    /// </summary>
    public static bool GravitySensorEnable {
        get {
            return GameSettings.gravitySensorEnable;
        }
        set {
            gravitySensorEnable = value;
        }
    }

	public static int HasPopup
	{
		get { return GameSettings.hasPopup; }
		set { 
			GameSettings.hasPopup = value; 
			PlayerPrefs.SetInt("hero_has_write", GameSettings.hasPopup);
		}
	}

	public static  string HeroHead
	{
		get { return GameSettings.heroHead; }
		set { 
			GameSettings.heroHead = value; 
			PlayerPrefs.SetString("hero_head", GameSettings.heroHead);
		}
	}

	public static  string HeroName
	{
		get { return GameSettings.heroName; }
		set { 
			GameSettings.heroName = value; 
			PlayerPrefs.SetString("hero_name", GameSettings.heroName);
			// Also pushes the new name to PlatformUtil. Because LoadData assigns HeroName through
			// this setter, the push happens on every load.
			PlatformUtil.Instance.Push_SetUserName (HeroName);	
		}
	}

	public static  int IndexCarItem
	{
		get { return GameSettings.indexCarItem; }
		set { 
			GameSettings.indexCarItem = value; 
			PlayerPrefs.SetInt("index_car_item", GameSettings.indexCarItem);
		}
	}

	public static  int IndexExamPage
	{
		get { return GameSettings.indexExamPage; }
		set {
			GameSettings.indexExamPage = value;
			// Saved under "index_exam_item", the same key LoadData reads back into indexExamPage.
			PlayerPrefs.SetInt("index_exam_item", GameSettings.indexExamPage);
		}
	}

	public static  int IndexLevelItem
	{
		get { return GameSettings.indexLevelItem; }
		set { 
			GameSettings.indexLevelItem = value;
			PlayerPrefs.SetInt("index_level_item", GameSettings.indexLevelItem);
		}
	}

	public static  int IndexLevelPage
	{
		// Alias of IndexNormalLevelPage; both read and write the same field and the key
		// "index_level_page".
		get { return IndexNormalLevelPage; }
		set { IndexNormalLevelPage = value; }
	}
	
	public static  int IndexNormalLevelPage
	{
		get { return GameSettings.indexNormalLevelPage; }
		set { 
			GameSettings.indexNormalLevelPage = value; 
			PlayerPrefs.SetInt("index_level_page", GameSettings.indexNormalLevelPage);
		}
	}

	
	public static int IsCharged
	{
		get { return GameSettings.isCharged; }
		set { 
			GameSettings.isCharged = value; 
			PlayerPrefs.SetInt("is_charged", GameSettings.isCharged);
		}
	}

	public static  int IsFirstGame
	{
		get { return GameSettings.isFirstGame; }
		set { 
			GameSettings.isFirstGame = value; 
			PlayerPrefs.SetInt("is_first_game", GameSettings.isFirstGame);
		}
	}

	public static  int IsRated
	{
		// Not cached: each read goes to PlayerPrefs and returns 0 when the key is unset.
		get { return PlayerPrefs.GetInt("is_rated"); }
		set { PlayerPrefs.SetInt("is_rated", value); }
	}

	public static  string LaunchTime
	{
		get { return GameSettings.launchTime; }
		set { 
			GameSettings.launchTime = value; 
			PlayerPrefs.SetString("launch_time", GameSettings.launchTime);
		}
	}
	
	public static int LoginDayCount
	{
		get { return GameSettings.loginDayCount; }
		set {
			GameSettings.loginDayCount = value;
			PlayerPrefs.SetInt("login_day_count", GameSettings.loginDayCount);
		}
	}

	public static  int MainCarId
	{
		get { return GameSettings.mainCarId; }
		set { 
			GameSettings.mainCarId = value; 
			PlayerPrefs.SetInt("main_car_id", GameSettings.mainCarId);
		}
	}

	public static  int MaxRaceLevelPassed
	{
		get { return GameSettings.maxRaceLevelPassed; }
		set { 
			GameSettings.maxRaceLevelPassed = value; 
			PlayerPrefs.SetInt("max_race_level_passed", GameSettings.maxRaceLevelPassed);
		}
	}

	public static  int MusicSwitch
	{
		get { return GameSettings.musicSwitch; }
		set { 
			GameSettings.musicSwitch = value; 
			PlayerPrefs.SetInt("music_switch", GameSettings.musicSwitch);
		}
	}

	public static  int PayWay
	{
		get { return GameSettings.payWay; }
		set { 
			GameSettings.payWay = value; 
			PlayerPrefs.SetInt("pay_way", GameSettings.payWay);
		}
	}
	
	public static  string PhoneModel
	{
		get { return GameSettings.phoneModel; }
		set { 
			GameSettings.phoneModel = value; 
			PlayerPrefs.SetString("phone_model", GameSettings.phoneModel);
		}
	}

	public static string PhoneNumber
	{
		get { return GameSettings.phoneNumber; }
		set {
			GameSettings.phoneNumber = value;
			PlayerPrefs.SetString("hero_phone_number", GameSettings.phoneNumber);
		}
	}

	public static  int ProtocolVer
	{
		get { return GameSettings.protocolVer; }
	}

	public static string RealName
	{
		get { return GameSettings.realName; }
		set {
			GameSettings.realName = value;
			PlayerPrefs.SetString("hero_real_name", GameSettings.realName);
		}
	}

	public static  string SignInDataTime
	{
		get { return GameSettings.signInDataTime; }
		set { 
			GameSettings.signInDataTime = value; 
			PlayerPrefs.SetString("signin_date_time", GameSettings.signInDataTime);
		}
	}

	public static  int SoundSwitch
	{
		get { return GameSettings.soundSwitch; }
		set { 
			GameSettings.soundSwitch = value; 
			PlayerPrefs.SetInt("sound_switch", GameSettings.soundSwitch);
		}
	}

	/**
	 * Check if the player charges
	 */
	public static  void Charged(){
		// isCharged loads as -1 when unset; the first call turns it ON (1) and saves it, and later
		// calls do nothing.
		if(IsCharged == -1){
			IsCharged = (int)SwitchEnum.ON;
		}
	}

	public static  void CheckGravitySensor() {
		// Detection is one-way: the flag is set on the first reading that is not exactly zero on
		// all axes and is never cleared.
		if (!gravitySensorEnable) {
			if (!Vector3.zero.Equals(Input.acceleration))
				gravitySensorEnable = true;
		}
	}
	
	/**
	 * Check if the player change his pay way
	 */
	public static  void FinishFirstPay(){
		// Stores -1, the off value, replacing the ON default that LoadData gives an unset key.
		FirstPay = -1;
	}

	/**
	 * Check whether the chapter has been locked
	 */
	public static  bool GetChapterLocked(ChapterInfo info){
		// An unset key reads as 1, so chapters start locked; only a stored -1 unlocks, and any
		// other value also counts as locked.
		switch(PlayerPrefs.GetInt(Constant.GetKeyChapterLocked(info.Id), 1)){
		case 1:
			return true;
		case -1: 
			return false;
		default:
			return true;
		}
	}

	public static  int GetIndexCarPaint(CarInfo info){
		return PlayerPrefs.GetInt(Constant.GetKeyCarPaintIndex(info.Id), 0);	
	}
	
	public static  int GetLevelFirstPass(int levelId){
		// Returns the raw flag: 1 after SetLevelFirstPass(id, true), and -1 for false or when
		// nothing is stored.
		return PlayerPrefs.GetInt(Constant.GetKeyLevelFirstPass(levelId), -1);
	}

	/**
	 * Check whether the level has been locked
	 */
	public static  bool GetLevelLocked(LevelInfo info, string belongPre, bool isLockedPre){	
		// Same rule as chapters: unset or unknown values mean locked, and only -1 means unlocked.
		switch(PlayerPrefs.GetInt(Constant.GetKeyLevelLocked(info.Id), 1)){
		case 1:
			return true;
		case -1: 
			return false;
		default:
			return true;
		}
	}
	
	/**
	 * Check whether the level is new
	 */
	public static  bool GetLevelNew(LevelInfo info){
		// A level counts as new until -1 is stored for it.
		switch(PlayerPrefs.GetInt(Constant.GetKeyLevelNew(info.Id), 1)){
		case 1:
			return true;
		case -1: 
			return false;
		default:
			return true;
		}
	}
	
	/**
	 * Check whether the level is new unlock
	 */
	public static  bool GetLevelNewUnlock(LevelInfo info){
		// Reads the flag that SetLevelNewUnlock writes, as 1 or -1; unset keys count as newly
		// unlocked.
		switch(PlayerPrefs.GetInt(Constant.GetKeyLevelNewUnlock(info.Id), 1)){
		case 1:
			return true;
		case -1: 
			return false;
		default:
			return true;
		}
	}
	
	public static  int GetLevelPlayCount(int levelId){
		// An unset key returns 0.
		return PlayerPrefs.GetInt(Constant.GetKeyLevelPlayCount(levelId));	
	}

	public static  string GetLevelPlayCountFormat(int levelId){
		int count = GetLevelPlayCount(levelId);
		int shownCount = 0;
		// Buckets the play count for display: 0–5 are shown exactly, 6–10 as 10, 11–30 as 20 and
		// anything higher as 30. For example, 7 shows as 10 and 25 as 20.
		if(count <= 5){
			shownCount = count;
		}
		else if(count <= 10){
			shownCount = 10;
		}
		else if(count <= 30){
			shownCount = 20;
		}
		else{
			shownCount = 30;
		}
		return Utils.FormatDoubleDigit(shownCount);
	}

	/**
	 * Check whether the paint has been locked
	 */
	public static  bool GetPaintLocked(PaintInfo info){
		// A paint whose data says it is not lockable is never locked, whatever is stored.
		// Otherwise the stored flag applies with the same 1 / -1 rule as levels.
		if(!info.IsLocked){
			return false;
		}
		switch(PlayerPrefs.GetInt(Constant.GetKeyCarPaintLocked(info.Id), 1)){
		case 1:
			return true;
		case -1: 
			return false;
		default:
			return true;
		}
	}
	
	/**
	 * Load all the data
	 */
	public static  void LoadData() {
		// Each key and default here must match the key its property setter writes. Notable
		// defaults: 10000 coins, 5 N2O, loginDayCount 28, and maxRaceLevelPassed set to the GID of
		// the first level entry.
		if (!isLoaded) {
			firstPay = PlayerPrefs.GetInt("first_pay", (int)SwitchEnum.ON);
			payWay = PlayerPrefs.GetInt("pay_way", (int)PayWayEnum.OFF);
			dailyCheckinAutoAlert = PlayerPrefs.GetInt("daily_checkin_auto_alert", (int)SwitchEnum.ON);
			isFirstGame = PlayerPrefs.GetInt("is_first_game", (int)SwitchEnum.ON);
			isCharged = PlayerPrefs.GetInt("is_charged", -1);
			controlWay = PlayerPrefs.GetInt("control_way", (int)ControlWayEnum.DEFAULT);
			driveView = PlayerPrefs.GetInt("drive_view", (int)DriveViewEnum.DEFAULT);
			musicSwitch = PlayerPrefs.GetInt("music_switch", (int)SwitchEnum.ON);
			soundSwitch = PlayerPrefs.GetInt("sound_switch", (int)SwitchEnum.ON);
			fluencySwitch = PlayerPrefs.GetInt("fluency_switch", (int)SwitchEnum.OFF);
			heroHead = PlayerPrefs.GetString("hero_head", "userHead01");
			countCoin = PlayerPrefs.GetString("count_coin", 10000.ToString());
			countN2O = PlayerPrefs.GetString("count_n2o", 5.ToString());
			phoneModel = PlayerPrefs.GetString("phone_model", PlatformUtil.GetPhoneModel());
			firstLaunchTime = PlayerPrefs.GetString("first_launch_time", null);
			launchTime = PlayerPrefs.GetString("launch_time", "0");
			signInDataTime = PlayerPrefs.GetString("signin_date_time", ZERO_TIME);
			countSignIn = PlayerPrefs.GetInt("count_signin", 0);		
			countSigninContinue = PlayerPrefs.GetInt("count_signin_continue", 0);
			countMedal = PlayerPrefs.GetInt("count_medal", 0);
			anyRaceLevelPassed = PlayerPrefs.GetInt("any_race_level_passed", -1);
			maxRaceLevelPassed = PlayerPrefs.GetInt("max_race_level_passed", LevelInfoData.datas[0].GID);
			indexNormalLevelPage = PlayerPrefs.GetInt("index_level_page", 0);
			indexLevelItem = PlayerPrefs.GetInt("index_level_item", 0);
			indexExamPage = PlayerPrefs.GetInt("index_exam_item", 0);
			chapterNew = PlayerPrefs.GetString("chapter_new", null);
			indexCarItem = PlayerPrefs.GetInt("index_car_item", 0);
			// Assigned through the property rather than the field, so the loaded name, or the
			// device model by default, is saved and pushed to PlatformUtil.
			HeroName = PlayerPrefs.GetString("hero_name", PlatformUtil.Instance.Sys_GetModel ());
			avatarIndex = PlayerPrefs.GetInt("avatar_index", 0);
			loginDayCount = PlayerPrefs.GetInt("login_day_count", 28);
			realName = PlayerPrefs.GetString("hero_real_name", null);
			phoneNumber = PlayerPrefs.GetString("hero_phone_number", null);
			hasPopup = PlayerPrefs.GetInt("hero_has_write", (int)SwitchEnum.OFF);

			// The managers are initialized after the fields are filled. Because isLoaded is set
			// only at the end, an exception here leaves it false, and the next call reloads
			// everything.
			ShopInfoManager.Init();
			LevelInfoManager.Init();
			CarInfoManager.Init();
			ArchiveInfoManager.Init();
			Constant.OnlineDemoTime = PlatformUtil.GetOnlineDemoTime();

			isLoaded = true;
		}
	}

	/*-------------------------------
	 * Interface Setter
	 -------------------------------*/
	/**
	 * Set whether the car has been locked
	 */
	public static  void SetCarLocked(CarInfo info, bool truth){
		// Stores 1 for locked and -1 for unlocked, the same flag convention used by the getters.
		if(truth){
			PlayerPrefs.SetInt(Constant.GetKeyCarLocked(info.Id), 1);
		}
		else{
			PlayerPrefs.SetInt(Constant.GetKeyCarLocked(info.Id), -1);
		}
	}
	
	public static  void SetIndexCarPaint(CarInfo info, int index){
		PlayerPrefs.SetInt(Constant.GetKeyCarPaintIndex(info.Id), index);
	}
	
	public static  void SetLevelFirstPass(int levelId, bool passed){
		if(passed){
			PlayerPrefs.SetInt(Constant.GetKeyLevelFirstPass(levelId), 1);
		}
		else{
			PlayerPrefs.SetInt(Constant.GetKeyLevelFirstPass(levelId), -1);
		}
	}
	
	/**
	 * Set whether the level is new unlock
	 */
	public static  void SetLevelNewUnlock(LevelInfo info, bool isNewUnlock){
		if(isNewUnlock){
			PlayerPrefs.SetInt(Constant.GetKeyLevelNewUnlock(info.Id), 1);
		}
		else{
			PlayerPrefs.SetInt(Constant.GetKeyLevelNewUnlock(info.Id), -1);
		}
	}	

	public static  void SetLevelPlayCount(int levelId, int count){
		PlayerPrefs.SetInt(Constant.GetKeyLevelPlayCount(levelId), count);	
	}

	/**
	 * Sub CountCoin if is enough
	 */
	public static  bool SubCountCoin(int count){
		// Subtracts only when the balance covers the amount, saving the result through CountCoin.
		// For example, 100 coins minus 150 returns false and leaves the balance unchanged, while
		// minus 100 leaves 0 and returns true.
		if(int.Parse(countCoin) >= count){
			CountCoin = int.Parse(countCoin) - count;
			return true;
		}
		return false;
	}
	
	/**
	 * Sub CountN2O if is enough
	 */
	public static  bool SubCountN2O(int count){
		// Same rule as SubCountCoin, applied to the N2O count.
		if(int.Parse(countN2O) >= count){
			CountN2O = int.Parse(countN2O) - count;
			return true;
		}
		return false;
	}
	
	public static  void SubIndexExamPage(){
		// Mirrors AddIndexExamPage: stepping back from 0 wraps to the last exam level index, Count
		// - 1.
		IndexExamPage--;
		if (IndexExamPage < 0) {
			IndexExamPage = LevelInfoManager.GetExamChapter().LevelInfos.Count - 1;
		}
	}

	public static  void SubIndexLevelPage() {
		// Stepping back from 0 wraps to 8, the top of the 0..8 range used by AddIndexLevelPage.
		IndexLevelPage--;
		if (IndexLevelPage < 0)
			IndexLevelPage = 8;
	}
	
	/**
	 * Unlock a car
	 */
	public static  void UnlockCar(CarInfo info){
		// Unlocking stores -1 in the car's lock key.
		SetCarLocked(info, false);
	}

	
}
