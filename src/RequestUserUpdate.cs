/*
 * Holds the player's profile as nullable fields so a request can carry only what changed. Load
 * fills every field from OnlineSettings keys and Save writes them back under the same keys, with
 * the car and paint id arrays stored as comma-joined strings. Each Change method compares a new
 * value with the field: an absent or different value is stored and true returned, while an equal
 * value clears the field to null and returns false. After one round of Change calls, the non-null
 * fields are those that changed; calling Change again with the same value sets the field once
 * more, since the cleared field no longer matches.
 */
using System;

public class RequestUserUpdate
{
	public int[] carIds
	{
		get;
		set;
	}

	public int? coinCount
	{
		get;
		set;
	}

	public int? examPassCount
	{
		get;
		set;
	}

	public string gsm
	{
		get;
		set;
	}

	public int? icon
	{
		get;
		set;
	}

	public int? id
	{
		get;
		set;
	}

	public string imei
	{
		get;
		set;
	}

	public string imsi
	{
		get;
		set;
	}

	public string mac
	{
		get;
		set;
	}

	public int? n2oCount
	{
		get;
		set;
	}

	public string name
	{
		get;
		set;
	}

	public int[] paintIds
	{
		get;
		set;
	}

	public string phonenum
	{
		get;
		set;
	}

	public string sign
	{
		get;
		set;
	}

	public int? skillPoint
	{
		get;
		set;
	}

	public int? smsPay
	{
		get;
		set;
	}

	public int? starCount
	{
		get;
		set;
	}

	public int? thirdPay
	{
		get;
		set;
	}

	public string umengChannel
	{
		get;
		set;
	}

	public int? ver
	{
		get;
		set;
	}

	public int? wealth
	{
		get;
		set;
	}

	public string wmChannel
	{
		get;
		set;
	}

	public RequestUserUpdate()
	{
	}

	/// <summary>
	/// Compares element by element in order; null on either side counts as unequal, so two nulls
	/// differ, and [1,2] and [2,1] differ.
	/// </summary>
	private bool ArrayEquals(int[] arr1, int[] arr2)
	{
		if (arr1 == null || arr2 == null || arr1.Length != arr2.Length)
		{
			return false;
		}
		for (int i = 0; i < arr1.Length; i++)
		{
			if (arr1[i] != arr2[i])
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// A null or different current array takes newCarIDs and returns true; an equal one becomes
	/// null and returns false. Passing null leaves the field null and returns false in every case.
	/// </summary>
	public bool ChangeCarIDs(int[] newCarIDs)
	{
		if (this.carIds == null || !this.ArrayEquals(this.carIds, newCarIDs))
		{
			this.carIds = newCarIDs;
		}
		else
		{
			this.carIds = null;
		}
		return this.carIds != null;
	}

	/// <summary>
	/// Example: current 100 and new 100 clear the field and return false; new 120 stores 120 and
	/// returns true. The other int Change methods follow the same rule.
	/// </summary>
	public bool ChangeCoinCount(int newCoinCount)
	{
		if (!this.coinCount.HasValue || this.coinCount.Value != newCoinCount)
		{
			this.coinCount = newCoinCount;
		}
		else
		{
			this.coinCount = null;
		}
		return this.coinCount.HasValue;
	}

	public bool ChangeExamPassCount(int newPassCount)
	{
		if (!this.examPassCount.HasValue || this.examPassCount.Value != newPassCount)
		{
			this.examPassCount = newPassCount;
		}
		else
		{
			this.examPassCount = null;
		}
		return this.examPassCount.HasValue;
	}

	/// <summary>
	/// Strings compare with Equals, so case matters; a null newGsm leaves the field null and
	/// returns false whatever it held. The other string Change methods behave alike.
	/// </summary>
	public bool ChangeGsm(string newGsm)
	{
		if (this.gsm == null || !this.gsm.Equals(newGsm))
		{
			this.gsm = newGsm;
		}
		else
		{
			this.gsm = null;
		}
		return this.gsm != null;
	}

	public bool ChangeIcon(int newIcon)
	{
		if (!this.icon.HasValue || this.icon.Value != newIcon)
		{
			this.icon = newIcon;
		}
		else
		{
			this.icon = null;
		}
		return this.icon.HasValue;
	}

	public bool ChangeIMEI(string newIMEI)
	{
		if (this.imei == null || !this.imei.Equals(newIMEI))
		{
			this.imei = newIMEI;
		}
		else
		{
			this.imei = null;
		}
		return this.imei != null;
	}

	public bool ChangeIMSI(string newIMSI)
	{
		if (this.imsi == null || !this.imsi.Equals(newIMSI))
		{
			this.imsi = newIMSI;
		}
		else
		{
			this.imsi = null;
		}
		return this.imsi != null;
	}

	public bool ChangeMac(string newMac)
	{
		if (this.mac == null || !this.mac.Equals(newMac))
		{
			this.mac = newMac;
		}
		else
		{
			this.mac = null;
		}
		return this.mac != null;
	}

	public bool ChangeN2OCount(int newN2OCount)
	{
		if (!this.n2oCount.HasValue || this.n2oCount.Value != newN2OCount)
		{
			this.n2oCount = newN2OCount;
		}
		else
		{
			this.n2oCount = null;
		}
		return this.n2oCount.HasValue;
	}

	public bool ChangeName(string newName)
	{
		if (this.name == null || !this.name.Equals(newName))
		{
			this.name = newName;
		}
		else
		{
			this.name = null;
		}
		return this.name != null;
	}

	public bool ChangePaintIDs(int[] newPaintIDs)
	{
		if (this.paintIds == null || !this.ArrayEquals(this.paintIds, newPaintIDs))
		{
			this.paintIds = newPaintIDs;
		}
		else
		{
			this.paintIds = null;
		}
		return this.paintIds != null;
	}

	public bool ChangeSkillPoint(int newSkillPoint)
	{
		if (!this.skillPoint.HasValue || this.skillPoint.Value != newSkillPoint)
		{
			this.skillPoint = newSkillPoint;
		}
		else
		{
			this.skillPoint = null;
		}
		return this.skillPoint.HasValue;
	}

	public bool ChangeSMSPay(int newSMSPay)
	{
		if (!this.smsPay.HasValue || this.smsPay.Value != newSMSPay)
		{
			this.smsPay = newSMSPay;
		}
		else
		{
			this.smsPay = null;
		}
		return this.smsPay.HasValue;
	}

	public bool ChangeStarCount(int newStarCount)
	{
		if (!this.starCount.HasValue || this.starCount.Value != newStarCount)
		{
			this.starCount = newStarCount;
		}
		else
		{
			this.starCount = null;
		}
		return this.starCount.HasValue;
	}

	public bool ChangeThirdPay(int newThirdPay)
	{
		if (!this.thirdPay.HasValue || this.thirdPay.Value != newThirdPay)
		{
			this.thirdPay = newThirdPay;
		}
		else
		{
			this.thirdPay = null;
		}
		return this.thirdPay.HasValue;
	}

	/// <summary>
	/// Takes a nullable id and compares with lifted inequality: a current 5 and a new null differ,
	/// so id becomes null and the result is false.
	/// </summary>
	public bool ChangeUserID(int? newID)
	{
		if (!this.id.HasValue || this.id != newID)
		{
			this.id = newID;
		}
		else
		{
			this.id = null;
		}
		return this.id.HasValue;
	}

	public bool ChangeVersion(int newVer)
	{
		if (!this.ver.HasValue || this.ver.Value != newVer)
		{
			this.ver = newVer;
		}
		else
		{
			this.ver = null;
		}
		return this.ver.HasValue;
	}

	public bool ChangeWealth(int newWealth)
	{
		if (!this.wealth.HasValue || this.wealth.Value != newWealth)
		{
			this.wealth = newWealth;
		}
		else
		{
			this.wealth = null;
		}
		return this.wealth.HasValue;
	}

	/// <summary>
	/// Joins with commas and no spaces, e.g. [3,7,12] gives "3,7,12"; an empty array gives an empty
	/// string and null stays null.
	/// </summary>
	private string FormatINTArray(int[] arr)
	{
		if (arr == null)
		{
			return null;
		}
		string joined = arr.Length > 0 ? arr[0].ToString() : "";
		for (int i = 1; i < arr.Length; i++)
		{
			joined += "," + arr[i];
		}
		return joined;
	}

	/// <summary>
	/// Replaces every field, discarding values set or cleared by earlier Change calls.
	/// </summary>
	public void Load()
	{
		this.id = OnlineSettings.GetIntProperty("OL_USERID");
		this.name = OnlineSettings.GetStringProperty("OL_USERNAME");
		this.icon = OnlineSettings.GetIntProperty("OL_ICON");
		this.imei = OnlineSettings.GetStringProperty("OL_IMEI");
		this.imsi = OnlineSettings.GetStringProperty("OL_IMSI");
		this.skillPoint = OnlineSettings.GetIntProperty("OL_SKILLPOINT");
		this.starCount = OnlineSettings.GetIntProperty("OL_STARCOUNT");
		this.examPassCount = OnlineSettings.GetIntProperty("OL_EXAMPASSCOUNT");
		this.coinCount = OnlineSettings.GetIntProperty("OL_COINCOUNT");
		this.n2oCount = OnlineSettings.GetIntProperty("OL_N2OCOUNT");
		this.smsPay = OnlineSettings.GetIntProperty("OL_SMSPAY");
		this.thirdPay = OnlineSettings.GetIntProperty("OL_THIRDPAY");
		this.carIds = this.ToINTArray(OnlineSettings.GetStringProperty("OL_CARIDS"));
		this.paintIds = this.ToINTArray(OnlineSettings.GetStringProperty("OL_PAINTIDS"));
		this.wealth = OnlineSettings.GetIntProperty("OL_WEALTH");
		this.mac = OnlineSettings.GetStringProperty("OL_MAC");
		this.gsm = OnlineSettings.GetStringProperty("OL_GSM");
		this.ver = OnlineSettings.GetIntProperty("OL_VER");
	}

	/// <summary>
	/// Fields cleared by Change calls are passed on as null.
	/// </summary>
	public void Save()
	{
		OnlineSettings.SetIntProperty("OL_USERID", this.id);
		OnlineSettings.SetStringProperty("OL_USERNAME", this.name);
		OnlineSettings.SetIntProperty("OL_ICON", this.icon);
		OnlineSettings.SetStringProperty("OL_IMEI", this.imei);
		OnlineSettings.SetStringProperty("OL_IMSI", this.imsi);
		OnlineSettings.SetIntProperty("OL_SKILLPOINT", this.skillPoint);
		OnlineSettings.SetIntProperty("OL_STARCOUNT", this.starCount);
		OnlineSettings.SetIntProperty("OL_EXAMPASSCOUNT", this.examPassCount);
		OnlineSettings.SetIntProperty("OL_COINCOUNT", this.coinCount);
		OnlineSettings.SetIntProperty("OL_N2OCOUNT", this.n2oCount);
		OnlineSettings.SetIntProperty("OL_SMSPAY", this.smsPay);
		OnlineSettings.SetIntProperty("OL_THIRDPAY", this.thirdPay);
		OnlineSettings.SetStringProperty("OL_CARIDS", this.FormatINTArray(this.carIds));
		OnlineSettings.SetStringProperty("OL_PAINTIDS", this.FormatINTArray(this.paintIds));
		OnlineSettings.SetIntProperty("OL_WEALTH", this.wealth);
		OnlineSettings.SetStringProperty("OL_MAC", this.mac);
		OnlineSettings.SetStringProperty("OL_GSM", this.gsm);
		OnlineSettings.SetIntProperty("OL_VER", this.ver);
	}

	private int[] ToINTArray(string data)
	{
		if (data == null)
		{
			return null;
		}
		// Splits on commas only, so "3,7,12" gives [3,7,12]; int.Parse accepts surrounding
		// whitespace but throws on any non-numeric part.
		string[] parts = data.Split(',');
		int[] ids = new int[parts.Length];
		for (int i = 0; i < parts.Length; i++)
		{
			ids[i] = int.Parse(parts[i]);
		}
		return ids;
	}
}
