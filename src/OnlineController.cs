/*
 * Talks to the game server for the rest of the game. Each request object is serialized to JSON,
 * posted with WWW to the server prefix followed by an InterfaceEnum name, and the reply is parsed
 * into the response type the caller names. Every request coroutine first stores its callback in
 * the static currentRequestCallback. FireCallback hands the outcome to that callback at most once
 * and then clears it, so only one pending callback is tracked at a time, and RequestQueue lets
 * work wait until it has fired. Replay files have their own download and upload coroutines that
 * report through the same slot, and the error helpers turn numeric codes into localized alert
 * text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using fastJSON;

public class OnlineController : MonoBehaviour
{
    /// <summary>
    /// These are the codes passed as the int third argument of the callbacks. SERVER_ERROR,
    /// NETWORK_ERROR and RECODE_FILE_NO_EXIT are produced in this class. The negative RESULT_
    /// values are only mapped to messages here, and RESULT_BLACK's -1 is the stored user status
    /// that OnlineSettings.IsBlackUser tests.
    /// </summary>
    public enum Error
    {
        SUCCESS = 0,
        SERVER_ERROR = 1,
        NETWORK_ERROR = 2,
        COIN_LACK_ERROR = 3, // coin left is not enough

        RECODE_FILE_NO_EXIT = 4,

        RESULT_INVALID_USERID = -2,
        RESULT_INVALID_MATCHID = -3,
        RESULT_MATCH_FINISHED = -4,
        RESULT_NO_MATCH = -5,
        RESULT_ALREADY_AWARD = -6,
        RESULT_BLACK = -1,
    }

    /// <summary>
    /// Member names are used verbatim as the last URL segment, so SERVER_PRE followed by update is
    /// the update endpoint; renaming a member changes the endpoint it posts to.
    /// </summary>
    enum InterfaceEnum
    {
        user,
        userQuery,
        record,
        recordQuery,
        update,
        match,
        matchNewUser,
        getAward,
        matchStart,
        matchFinish,
        matchRank,
        smsSupport,
    }

    private static fastJSON.JSONParameters jsonParam;
    private static OnlineController instance;
    /// <summary>
    /// Being static, this one slot is shared by every request kind; it is set when a request starts
    /// and cleared by FireCallback just before the callback runs.
    /// </summary>
    private static Constant.VoidObjectDelegate currentRequestCallback;
    /// <summary>
    /// Only one waiter is kept: a second RequestQueue call while a request is pending replaces the
    /// first.
    /// </summary>
    private static Constant.VoidVoidDelegate queueCallback;
    private string imei;
    private string imsi;
    private string mac;
    private string gsm;
    private int version;
    private string fileName;
    /// <summary>
    /// UpdateAll hands the request to SendUpdateAll through this field, because SendUpdateAll may
    /// run later from the queue.
    /// </summary>
    private RequestUpdate updateAllRequest;
    private Constant.VoidObjectDelegate userInfoCallback;
    private string PLAYBACK_UPLOAD_FILE_NAME = "recode.z7";
    private string PLAYBACK_UPLOAD_FILE_HEAD = "recode";
    private static string SERVER_PRE = "http://203.0.113.10:9813/d2/";
    private static string POST_URL_RECODE = "http://203.0.113.10/projects/replay?matchId={0}&userId={1}&fileName={2}";
    private static string GET_URL_RECODE = "http://203.0.113.10/replay/{0}/{1}";

    /// <summary>
    /// Registers the singleton and reads the device identifiers once; Instance stays null until
    /// this runs, and DontDestroyOnLoad keeps the object across scene loads.
    /// </summary>
    public void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
        imei = PlatformUtil.Instance.Sys_GetIMEI();
        imsi = PlatformUtil.Instance.Sys_GetIMSI();
        mac = PlatformUtil.Instance.Sys_GetMAC();
        gsm = PlatformUtil.Instance.Sys_GetGSM();
        // The dots are dropped and the rest is parsed, so 1.2.3 becomes 123; if parsing fails,
        // version stays 0.
        int.TryParse(PlatformUtil.Instance.Sys_GetVersionName().Replace(".", ""), out version);
    }

    public static OnlineController Instance
    {
        get { return instance; }
    }

    public void UpdateAll()
    {
        // Sends the profile's changed fields and the selected level's record once it is new.
        RequestUpdate request = new RequestUpdate();
        request.user = new RequestUserUpdate();
        bool changed = UserUpdateRequestHasChanged(request.user);
        LevelInfo level = LevelInfoManager.GetSelectedLevelInfo();
        // Record time is kept in hundredths and rounded, so 12.34 s gives 1234; no selected level,
        // or no record, gives 0, and then no record is sent.
        int time = level == null ? 0 : (int)System.Math.Round(level.RecordTime * 100);
        // The OL_RECORD_ key plus the level id holds the last time the server accepted, so an
        // unchanged record is not sent again.
        if (time > 0 && PlayerPrefs.GetInt("OL_RECORD_" + level.Id, 0) != time)
        {
            request.records = new EntityRecord[] { new EntityRecord { lid = level.Id, t = time, cid = CarInfoManager.GetCurrentCarInfo().GID,
                name = GameSettings.HeroName, icon = GameSettings.AvatarIndex, skill = ArchiveInfoManager.SkillPoint } };
        }
        // When no profile field changed and no record is new, no request is made and no callback
        // fires.
        if (changed || request.records != null)
        {
            // Waits for a pending request (e.g. Preload's SMS check), whose answer would else reach this callback.
            updateAllRequest = request;
            RequestQueue(SendUpdateAll);
        }
    }

    /// <summary>
    /// Reads updateAllRequest when it runs, which may be after RequestQueue has waited.
    /// </summary>
    private void SendUpdateAll()
    {
        StartCoroutine(RequestServerEnumerator<ResponseUpdate>(InterfaceEnum.update, updateAllRequest, OnUpdateAllCallback));
    }

    /// <summary>
    /// Runs onFinishCallback at once when no request callback is pending; otherwise FireCallback
    /// runs it right after the pending callback.
    /// </summary>
    public void RequestQueue(Constant.VoidVoidDelegate onFinishCallback)
    {
        if (currentRequestCallback != null)
        {
            queueCallback = onFinishCallback;
        }
        else
        {
            onFinishCallback();
        }
    }

    /// <summary>
    /// Uses the current match and the stored user id; an id that was never stored is null and is
    /// left out of the JSON.
    /// </summary>
    public void GetMatchStartInfo(Constant.VoidObjectDelegate onRequestCallback)
    {
        RequestAIInfoQuery request = new RequestAIInfoQuery();
        request.matchId = AwardRankManager.CurrentEntity.matchId;
        request.protocolVer = GameSettings.ProtocolVer;
        request.userId = OnlineSettings.GetIntProperty(OnlineSettings.KEY_USERID);
        StartCoroutine(RequestServerEnumerator<ResponseAIInfo>(InterfaceEnum.matchStart, request, onRequestCallback));
    }

    public void GetReplayFile(string filename, int filesize, Constant.VoidObjectDelegate onRequestCallback)
    {
        StartCoroutine(doDownLoad(filename, filesize, onRequestCallback));
    }

    /// <summary>
    /// Tries up to three times, three seconds apart, and accepts a reply only when it has no error
    /// and its size equals filesize. For example, a network error, then a short body, then a full
    /// body writes the file on the third try. After a third failed try the callback gets
    /// NETWORK_ERROR or SERVER_ERROR, by the kind of that last failure, with a null request and
    /// response.
    /// </summary>
    private IEnumerator doDownLoad(string name, int filesize, Constant.VoidObjectDelegate onRequestCallback)
    {
        currentRequestCallback = onRequestCallback;
        int matchId = (int)AwardRankManager.CurrentEntity.matchId;
        string url = string.Format(GET_URL_RECODE, matchId, name);
        Debug.Log("file url:" + url);
        for (int i = 0; i < 3; i++)
        {
            WWW www = new WWW(url);
            yield return www;
            if (www.error != null)
            {
                if (i == 2)
                {
                    FireCallback(null, null, Error.NETWORK_ERROR);
                }
                Debug.Log("error0 : " + www.error + "         " + (i + 1));
                yield return new WaitForSeconds(3f);
                continue;
            }
            else
            {
                Debug.Log("error1 : " + www.size + "         " + (i + 1));
            }
            if (www.size != filesize)
            {
                if (i == 2)
                {
                    FireCallback(null, null, Error.SERVER_ERROR);
                }
                yield return new WaitForSeconds(3f);
                continue;
            }
            else
            {
                bool written = WriteReplayFile(www.bytes, www.size);
                if (!written)
                    FireCallback(null, null, Error.SERVER_ERROR);
                else
                    FireCallback(null, null, Error.SUCCESS);
                break;
            }
        }
    }

    /// <summary>
    /// Keeps the user's status (black list) and, once the server took the update, the user id and
    /// the sent fields, so that only later changes are sent again.
    /// </summary>
    public void OnUpdateUserInfoCallback(object req, object res)
    {
        // Either cast yields null for the wrong type, and then nothing is stored.
        RequestUserUpdate request = req as RequestUserUpdate;
        ResponseUserUpdate response = res as ResponseUserUpdate;
        if (request == null || response == null)
        {
            return;
        }
        // The status is stored even when it is not SUCCESS, so a RESULT_BLACK reply is what
        // OnlineSettings.IsBlackUser later finds.
        OnlineSettings.SetIntProperty(OnlineSettings.KEY_USER_STATUS, response.status);
        if (response.status == (int)Error.SUCCESS)
        {
            // The id from the reply is set before Save, so the saved request carries the server's
            // id.
            request.id = response.userId;
            request.Save();
        }
    }

    /// <summary>
    /// Runs for any outcome; on a network or parse error res is null and nothing is stored. Records
    /// are paired by index, so response.records[i] is taken to answer request.records[i]. Only
    /// those with SUCCESS status update the OL_RECORD_ key that UpdateAll compares against.
    /// </summary>
    public void OnUpdateAllCallback(object req, object res, int error)
    {
        ResponseUpdate response = res as ResponseUpdate;
        RequestUpdate request = (RequestUpdate)req;
        if (response == null)
        {
            return;
        }
        OnUpdateUserInfoCallback(request.user, response.user);
        for (int i = 0; request.records != null && response.records != null && i < response.records.Length; i++)
        {
            if (response.records[i].status == (int)Error.SUCCESS)
            {
                PlayerPrefs.SetInt("OL_RECORD_" + request.records[i].lid, request.records[i].t.Value);
            }
        }
    }

    /// <summary>
    /// Loads the last saved profile into request, then lets each Change call compare one current
    /// value with it; the result is true if any of them reported a change. The non-short-circuit |
    /// makes every Change call run, even after a change has been found.
    /// </summary>
    private bool UserUpdateRequestHasChanged(RequestUserUpdate request)
    {
        request.Load();
        if (request.id == null) // first commit
        {
            // Sign and channels are added only while the loaded request has no id.
            request.sign = PlatformUtil.Instance.Sys_GetSign();
            request.wmChannel = PlatformUtil.Instance.Pay_GetWMChannelID();
            request.umengChannel = PlatformUtil.Instance.Pay_GetUMengChannelID();
        }
        bool r = request.ChangeName(GameSettings.HeroName) | request.ChangeIcon(GameSettings.AvatarIndex);
        r |= request.ChangeCoinCount(GameSettings.CountCoin);
        r |= request.ChangeN2OCount(GameSettings.CountN2O);
        r |= request.ChangeExamPassCount(ArchiveInfoManager.PassCount);
        r |= request.ChangeIMEI(imei);
        r |= request.ChangeIMSI(imsi);
        r |= request.ChangeSkillPoint(ArchiveInfoManager.SkillPoint);
        r |= request.ChangeStarCount(LevelInfoManager.StarCount);
        r |= request.ChangeSMSPay(Payment.CurrencyPayedBySMS);
        r |= request.ChangeThirdPay(Payment.CurrencyPayedBy3RD);
        r |= request.ChangeCarIDs(CarInfoManager.GetUnlockCars());
        r |= request.ChangePaintIDs(PaintInfoManager.GetUnlockedPaints());
        r |= request.ChangeMac(mac);
        r |= request.ChangeGsm(gsm);
        r |= request.ChangeVersion(version);
        // Wealth is recomputed first so that the compared value is current.
        WealthManager.UpdateWealth();
        r |= request.ChangeWealth(WealthManager.Wealth);
        return r;
    }

    public void QuerySmsSupport(object request, Constant.VoidObjectDelegate onRequestCallback)
    {
        StartCoroutine(RequestServerEnumerator<ResponseSmsSupport>(InterfaceEnum.smsSupport, request, onRequestCallback));
    }

    /// <summary>
    /// This generic coroutine sits behind most public calls. It claims the callback slot, posts the
    /// JSON body and reports NETWORK_ERROR when WWW reports an error; otherwise it parses the body
    /// and reports SUCCESS or SERVER_ERROR. The callback gets the original request object back, so
    /// callers can match an answer to what they sent.
    /// </summary>
    private IEnumerator RequestServerEnumerator<TypeResponse>(InterfaceEnum action, object request, Constant.VoidObjectDelegate onRequestCallback)
    {
        currentRequestCallback = onRequestCallback;
        string param = fastJSON.JSON.ToJSON(request, JSONParam);

        // The enum is appended as its name, so InterfaceEnum.recordQuery posts to SERVER_PRE
        // followed by recordQuery.
        WWW www = new WWW(SERVER_PRE+action, Utils.ConvertString2Bytes(param, true));
        yield return www;
        if (www.error != null)
        {
            Debug.Log("request User info fail : " + www.error);
            FireCallback(request, null, Error.NETWORK_ERROR);
        }
        else
        {
            // A reply that cannot be parsed into TypeResponse counts as SERVER_ERROR, not
            // NETWORK_ERROR; the callback runs outside the try, so its own errors are not taken for it.
            TypeResponse response = default(TypeResponse);
            Error code = Error.SUCCESS;
            try
            {
                string str = Utils.ConvertBytes2String(www.bytes, true);
                response = fastJSON.JSON.ToObject<TypeResponse>(str, JSONParam);
            }
            catch (Exception e)
            {
                Debug.Log("JSON.ToObject Exception:" + e.Message);
                code = Error.SERVER_ERROR;
            }
            FireCallback(request, response, code);
        }
    }

    /// <summary>
    /// Created once and shared by every request. With UseExtensions off, fastJSON adds no type
    /// metadata to the JSON; with SerializeNullValues off, null fields such as an unknown user id
    /// are left out of the body.
    /// </summary>
    private static fastJSON.JSONParameters JSONParam
    {
        get
        {
            if (jsonParam == null)
            {
                jsonParam = new fastJSON.JSONParameters();
                jsonParam.UseExtensions = false;
                jsonParam.SerializeNullValues = false;
            }
            return jsonParam;
        }
    }

    public void ListRecords(object request, Constant.VoidObjectDelegate onRequestCallback)
    {
        StartCoroutine(RequestServerEnumerator<ResponseRecordQuery>(InterfaceEnum.recordQuery, request, onRequestCallback));
    }

    public void ListUsers(object request, Constant.VoidObjectDelegate onRequestCallback)
    {
        StartCoroutine(RequestServerEnumerator<ResponseUserQuery>(InterfaceEnum.userQuery, request, onRequestCallback));
    }

    public void ListMatchRank(object request, Constant.VoidObjectDelegate onRequestCallback)
    {
        StartCoroutine(RequestServerEnumerator<ResponseAwarkRankQuery>(InterfaceEnum.matchRank, request, onRequestCallback));
    }

    public void ListAwardRank(Constant.VoidObjectDelegate onRequestCallback)
    {
        StartCoroutine(RequestServerEnumerator<ResponseAwardRank>(InterfaceEnum.match, AwardRankQuery(), onRequestCallback));
    }

    /// <summary>
    /// For a user without an id: the match list and the profile in one request.
    /// </summary>
    public void ListAwardRankUpdate(Constant.VoidObjectDelegate onRequestCallback)
    {
        RequestAwardRankUpdate request = new RequestAwardRankUpdate();
        request.matchQueryReq = AwardRankQuery();
        request.userUpdateReq = new RequestUserUpdate();
        // The returned flag is not used: the full profile goes with the match query whether or not
        // anything changed.
        UserUpdateRequestHasChanged(request.userUpdateReq);
        StartCoroutine(RequestServerEnumerator<ResponseAwardRankUpdate>(InterfaceEnum.matchNewUser, request, onRequestCallback));
    }

    private RequestAwardRankQuery AwardRankQuery()
    {
        RequestAwardRankQuery request = new RequestAwardRankQuery();
        int channel;
        request.protocolVer = GameSettings.ProtocolVer;
        request.userId = OnlineSettings.GetIntProperty(OnlineSettings.KEY_USERID);
        // A channel id that is not a number becomes null and is then left out of the JSON.
        request.wmChannel = int.TryParse(PlatformUtil.Instance.Pay_GetWMChannelID(), out channel) ? channel : (int?)null;
        return request;
    }

    public void UpdateRecord(object request, Constant.VoidObjectDelegate onRequestCallback)
    {
        StartCoroutine(RequestServerEnumerator<ResponseRecordUpdate>(InterfaceEnum.record, request, onRequestCallback));
    }

    /// <summary>
    /// Sends the profile only when a field changed; the answer's id and status are kept before the
    /// callback runs.
    /// </summary>
    public void UpdateUserInfo(Constant.VoidObjectDelegate onRequestCallback)
    {
        RequestUserUpdate request = new RequestUserUpdate();
        // When nothing changed, no request is sent and onRequestCallback is never called.
        if (UserUpdateRequestHasChanged(request))
        {
            // Only one caller callback is kept; a second call before the answer arrives replaces
            // it.
            userInfoCallback = onRequestCallback;
            StartCoroutine(RequestServerEnumerator<ResponseUserUpdate>(InterfaceEnum.user, request, OnUserInfoAnswer));
        }
    }

    private void OnUserInfoAnswer(object req, object res, int error)
    {
        OnUpdateUserInfoCallback(req, res);
        userInfoCallback(req, res, error);
    }

    /// <summary>
    /// The prize claim of the current match, with the name, real name and phone from GameSettings.
    /// </summary>
    public void UploadGetAwardInfo(Constant.VoidObjectDelegate onRequestCallback)
    {
        RequestGetAwardQuery request = new RequestGetAwardQuery();
        request.matchId = AwardRankManager.CurrentEntity.matchId;
        request.protocolVer = GameSettings.ProtocolVer;
        request.userId = OnlineSettings.GetIntProperty(OnlineSettings.KEY_USERID);
        request.userName = GameSettings.HeroName;
        request.realName = GameSettings.RealName;
        request.phoneNum = GameSettings.PhoneNumber;
        StartCoroutine(RequestServerEnumerator<ResponseQueryBase>(InterfaceEnum.getAward, request, onRequestCallback));
    }

    /// <summary>
    /// The result of an award-rank race; raceTime is in seconds, sent in hundredths.
    /// </summary>
    public void UploadMatchRecode(Constant.VoidObjectDelegate onRequestCallback, int n2oCount, int crashCount, float raceTime)
    {
        RequestUploadAwardRankRecode request = new RequestUploadAwardRankRecode();
        request.matchId = AwardRankManager.CurrentEntity.matchId;
        request.protocolVer = GameSettings.ProtocolVer;
        request.userId = OnlineSettings.GetIntProperty(OnlineSettings.KEY_USERID);
        request.userName = GameSettings.HeroName;
        request.realName = GameSettings.RealName;
        request.phoneNum = GameSettings.PhoneNumber;
        request.carId = CarInfoManager.GetCurrentCarInfo().GID;
        request.n2oCount = n2oCount;
        request.crashCount = crashCount;
        // Truncated, not rounded as in UpdateAll: 65.437 s gives 6543.
        request.matchTime = (int)(raceTime * 100);
        StartCoroutine(RequestServerEnumerator<ResponseAwardRankRecode>(InterfaceEnum.matchFinish, request, onRequestCallback));
    }

    /// <summary>
    /// Claims the callback slot itself, because doUpload does not go through
    /// RequestServerEnumerator; fileName is kept in a field for the coroutine to read.
    /// </summary>
    public void UploadRecodeFile(Constant.VoidObjectDelegate onRequestCallback, string filename)
    {
        currentRequestCallback = onRequestCallback;
        fileName = filename;
        StartCoroutine(doUpload());
    }

    /// <summary>
    /// The mirror of doDownLoad: packs Playback.Filepath into Playback.UploadPath and posts it under
    /// the match, the user and fileName.
    /// </summary>
    private IEnumerator doUpload()
    {
        yield return new WaitForEndOfFrame();
        if (!File.Exists(Playback.Filepath))
        {
            FireCallback(null, null, Error.RECODE_FILE_NO_EXIT);
            yield break;
        }
        // The compressed copy at UploadPath is what gets posted; WriteReplayFile uses the same
        // path for downloads.
        CompressAndDecompress.CompressFileLZMA(Playback.Filepath, Playback.UploadPath);
        string url = string.Format(POST_URL_RECODE, AwardRankManager.CurrentEntity.matchId, OnlineSettings.GetIntProperty(OnlineSettings.KEY_USERID), fileName);
        WWW www = new WWW(url, File.ReadAllBytes(Playback.UploadPath));
        yield return www;
        // Reports fileName as the request and the reply text as the response; any WWW error
        // becomes NETWORK_ERROR with a null response.
        FireCallback(fileName, www.error == null ? www.text : null, www.error == null ? Error.SUCCESS : Error.NETWORK_ERROR);
    }

    /// <summary>
    /// Does nothing when no callback is pending. The slot is cleared before the callback runs, so
    /// the callback can start the next request; after that, a waiter left by RequestQueue gets its
    /// turn.
    /// </summary>
    private void FireCallback(object request, object response, Error errorCode)
    {
        if (currentRequestCallback != null)
        {
            Constant.VoidObjectDelegate callback = currentRequestCallback;
            currentRequestCallback = null;
            callback(request, response, (int)errorCode);
            if (queueCallback != null)
            {
                // Cleared first, so a waiter that queues another keeps it.
                Constant.VoidVoidDelegate waiter = queueCallback;
                queueCallback = null;
                waiter();
            }
        }
    }

    private bool HasUnfinishedRequest()
    {
        return currentRequestCallback != null;
    }

    /// <summary>
    /// SUCCESS, RECODE_FILE_NO_EXIT and any unlisted code all fall to the last message.
    /// </summary>
    public string GetOnlineErrorMsg(int error)
    {
        if (error == (int)Error.RESULT_ALREADY_AWARD)
            return i18n.GetString(196);
        else if (error == (int)Error.RESULT_NO_MATCH)
            return i18n.GetString(197);
        else if (error == (int)Error.RESULT_MATCH_FINISHED)
            return i18n.GetString(198);
        else if (error == (int)Error.RESULT_INVALID_MATCHID)
            return i18n.GetString(199);
        else if (error == (int)Error.RESULT_INVALID_USERID)
            return i18n.GetString(200);
        else if (error == (int)Error.RESULT_BLACK)
            return i18n.GetString(201);
        else if (error == (int)Error.SERVER_ERROR)
            return i18n.GetString(26);
        else if (error == (int)Error.NETWORK_ERROR)
            return i18n.GetString(25);
        else if (error == (int)Error.COIN_LACK_ERROR)
            return i18n.GetString(202);
        else
            return i18n.GetString(203);
    }

    /// <summary>
    /// Only SERVER_ERROR and NETWORK_ERROR have their own titles; every other code shares one.
    /// </summary>
    public string GetOnlineErrorTitle(int error)
    {
        if (error == (int)Error.SERVER_ERROR)
            return i18n.GetString(24);
        else if (error == (int)Error.NETWORK_ERROR)
            return i18n.GetString(23);
        else
            return i18n.GetString(42);
    }

    /// <summary>
    /// Only SERVER_ERROR and NETWORK_ERROR keep confirm, so only they can get the two-button
    /// dialog. Any other code, or a null confirm, gives an alert whose two handlers are both
    /// cancel.
    /// </summary>
    public void ShowErrorMessage(int error, GameObject parent, UIEventListener.VoidDelegate confirm = null, UIEventListener.VoidDelegate cancel = null)
    {
        string msg = "Retry?";
        string title = "Error";
        msg = Instance.GetOnlineErrorMsg(error);
        title = Instance.GetOnlineErrorTitle(error);

        if (error != (int)Error.SERVER_ERROR && error != (int)Error.NETWORK_ERROR)
        {
            confirm = null;
        }

		if (confirm == null)
		{
        	// The alert needs an AbstractController on parent, while the dialog takes parent
        	// itself.
        	AbstractController controller = parent.gameObject.GetComponent<AbstractController>();
        	ComponentConstant.CreateAlert(null,controller,title,msg, cancel, cancel).GetComponent<UIPanel>().depth = 3;
		}
		else
		{
        	ComponentConstant.CreateDialog(null, parent, null, title, msg, confirm, cancel).SetDepth(3);
		}
    }

    /// <summary>
    /// Writes the compressed download to the upload path, unpacks it into the playback file, then
    /// removes the compressed copy. Returns false only when the file can't be created or written.
    /// </summary>
    bool WriteReplayFile(byte[] data,int length)
    {
        System.IO.Stream stream = null;
        //write original recode b file
        FileInfo compressedFile = new FileInfo(Playback.UploadPath);
        // The compressed file is recreated each time, so a leftover from an upload or an earlier
        // download is dropped.
        if (compressedFile.Exists)
        {
            compressedFile.Delete();
        }
        stream = compressedFile.Create();
        if (stream == null)
        {
            return false;
        }
        try
        {
            stream.Write(data, 0, length);
            stream.Flush();
        }
        catch (IOException)
        {
            // A failed write (e.g. a full disk) is reported as a failed file.
            return false;
        }
        finally
        {
            // Closes the stream on every path, including the early false return.
            stream.Close();
        }
        stream.Dispose();

        FileInfo oldFile = new FileInfo(Playback.Filepath);
        // The old playback file is removed before decompressing into its path.
        if (oldFile.Exists)
        {
            oldFile.Delete();
        }
        CompressAndDecompress.DecompressFileLZMA(Playback.UploadPath, Playback.Filepath);
        oldFile = new FileInfo(Playback.UploadPath);
        if (oldFile.Exists)
        {
            oldFile.Delete();
        }
        return true;
    }
}
