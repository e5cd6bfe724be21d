using UnityEngine;

/// <summary>
/// A short message over a panel that goes by itself after two seconds.
/// </summary>
public class ToastWidget : MonoBehaviour
{
	public UILabel label;

	/// <summary>
	/// Shows the message over the panel tagged "PanelRoot".
	/// </summary>
	public static void Toast(string msg)
	{
		Toast(GameObject.FindGameObjectWithTag("PanelRoot"), msg);
	}

	public static void Toast(GameObject parent, string msg)
	{
		GameObject go = (GameObject)Instantiate(Resources.Load("Prefab/Component/Toast"));
		if (null != parent)
		{
			go.transform.parent = parent.transform;
			go.transform.localPosition = Vector3.zero;
			go.transform.localScale = Vector3.one;
		}
		go.GetComponent<ToastWidget>().label.text = msg;
	}

	void Start()
	{
		Invoke("Hide", 2f);
	}

	void Hide()
	{
		Destroy(gameObject);
	}
}
