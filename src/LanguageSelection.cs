/*
 * Fills the popup list with the names of the loaded language assets and selects the current
 * language. Later choices are written back to Localization.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Language Selection")]
[RequireComponent(typeof(UIPopupList))]
public class LanguageSelection : MonoBehaviour
{
	UIPopupList mList;

	void Start ()
	{
		mList = GetComponent<UIPopupList>();

		if (Localization.instance != null && Localization.instance.languages != null && Localization.instance.languages.Length > 0)
		{
			// The existing items are replaced only when at least one language exists, and null
			// assets are skipped.
			mList.items.Clear();

			for (int i = 0, imax = Localization.instance.languages.Length; i < imax; ++i)
			{
				TextAsset asset = Localization.instance.languages[i];
				if (asset != null) mList.items.Add(asset.name);
			}

			mList.value = Localization.instance.currentLanguage;
		}

		EventDelegate.Add(mList.onChange, OnChange);
	}

	void OnChange ()
	{
		if (Localization.instance != null) Localization.instance.currentLanguage = UIPopupList.current.value;
	}
}
