/*
 * Sends one POST request with a fixed parameter string to a fixed server URL and reports the
 * outcome through success or failure callbacks; the response body is only decoded as UTF-8 and
 * logged. The constructor stores the component in the static instance field, so that field holds
 * the last constructed instance.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class RIA : MonoBehaviour
{
    public static RIA instance;

    private const string SERVER_URL = "http://203.0.113.1:8888/rw/service/accesswan.html";

    private const string PARAM = "requestapp={\"ip\":\"203.0.113.12\",\"pass\":\"1\"}";

    public const string CHANNEL_START = "572";

    public RIA()
    {
        instance = this;
    }

    public static string ConvertBytes2String(byte[] bytes)
    {
        return Encoding.UTF8.GetString(bytes);
    }

    public static byte[] ConvertString2Bytes(string str)
    {
        return Encoding.UTF8.GetBytes(str);
    }

    /// <summary>
    /// Runs as a coroutine of this component, so the request's callbacks stop if its GameObject is
    /// deactivated or destroyed.
    /// </summary>
    public void RequestWIFIPassport(Constant.VoidVoidDelegate delRequestSuccess, Constant.VoidVoidDelegate delRequestFail)
    {
        base.StartCoroutine(this.RequestWIFIPassportEnumerator(delRequestSuccess, delRequestFail));
    }

    private IEnumerator RequestWIFIPassportEnumerator(Constant.VoidVoidDelegate delRequestSuccess, Constant.VoidVoidDelegate delRequestFail)
    {
        WWW www = new WWW(SERVER_URL, ConvertString2Bytes(PARAM));
        yield return www;

        if (www.error != null)
        {
            Debug.Log("request User info fail : " + www.error);
            if (delRequestFail != null)
            {
                delRequestFail();
            }
        }
        else
        {
            string data = ConvertBytes2String(www.bytes);
            Debug.Log("response data:" + data);

            if (delRequestSuccess != null)
            {
                delRequestSuccess();
            }
        }
    }
}
