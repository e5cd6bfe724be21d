using System;

public abstract class AbstractPayPlugin
{
    /// <summary>
    /// By default every pay point is accepted; plugins narrow this.
    /// </summary>
    virtual public bool IsValidPayPoint(int payPointNum)
    {
        return true;
    }

    public abstract void Pay(int payPointNum);

    virtual public void DealWithMissOrder()
    {
    }

    virtual public void DealWithProductInfo()
    {
    }

    virtual public Payment.UMengPaySource GetUMengPaySource()
    {
        // The base source is the editor one, so device plugins must override it.
        return Payment.UMengPaySource.USER_Editor;
    }
    /// <summary>
    /// only UnityAndroid30Plugin return true
    /// </summary>
    /// <returns></returns>
    virtual public bool ShowConfirmDialog()
    {
        return false;
    }

    /// <summary>
    /// Handle success payment code. Currently, we only send umeng event for payment success
    /// </summary>
    /// <param name="code"></param>
    /// <returns>true if user has paid for current payment point</returns>
    virtual public bool HandleSuccessCode(String code)
    {
        return true;
    }

    /// <summary>
    /// Handle failed payment code. Currently, we only send umeng event for payment failure
    /// </summary>
    /// <param name="code"></param>
    /// <returns>0 represents success; 1 represents network error(still correct); -1 represents error</returns>
    abstract public int HandleFailedCode(String code);
}
