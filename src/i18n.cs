/*
 * Looks up strings by id in a table with one row per language. The row is picked from the system
 * language on first use.
 */
using UnityEngine;

public static class i18n 
{
	public static string GetString(int id)
	{
		if(currentLanguage<0)
		{
			InitCurrentLanguage();
		}
		return StringData.data[currentLanguage,id];
	}
	public static void InitCurrentLanguage()
	{
		switch (Application.systemLanguage)
		{
		case SystemLanguage.Chinese:
			currentLanguage=(int)LanguageEnum.Chinese;
			break;
		case SystemLanguage.English:
			currentLanguage=(int)LanguageEnum.English;
			break;
		default:
			currentLanguage=(int)LanguageEnum.Default;
			break;
		}
	}
	private static int currentLanguage=-1;
	public static int CurrentLanguage
	{
		get
		{
			return currentLanguage;
		}
		set
		{
			// Values of 2 or more are ignored.
			if(value < 2)
			{
				currentLanguage = value;
			}
		}
	}
	public enum LanguageEnum
	{
		Chinese = 0,
		Default = 1,
		/// <summary>
		/// English and Default share index 1, so both select the same row.
		/// </summary>
		English = 1,
	}
}
