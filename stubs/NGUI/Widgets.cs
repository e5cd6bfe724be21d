// Stand-in for NGUI's widgets and plain UI components (NGUI library): they keep what is set on them and draw nothing.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum Pivot { Center, Left }

	Material mMaterial;
	public Color color { get; set; } = Color.white;
	public float alpha { get => color.a; set { Color c = color; c.a = value; color = c; } }
	public int depth { get; set; }
	public int width { get; set; } = 100;
	public int height { get; set; } = 100;
	public Pivot pivot { get; set; }
	public Texture mainTexture { get; set; }
	public Material material => mMaterial ??= new Material();
	public GameObject cachedGameObject => gameObject;
	public Transform cachedTransform => transform;
}

public class UIBasicSprite : UIWidget
{
	public enum Type { Simple, Sliced }
	public Type type { get; set; }
}

public class UISprite : UIBasicSprite
{
	public string spriteName { get; set; }
}

public class UITexture : UIBasicSprite { }

public class UILabel : UIWidget
{
	public string text { get; set; } = "";
}

public class UISpriteData
{
	public int height;
}

public class UIAtlas : MonoBehaviour
{
	// No art here: every sprite is a blank one of that name.
	public UISpriteData GetSprite(string name) => new UISpriteData();
}

public class UIPanel : MonoBehaviour
{
	public int depth { get; set; }
}

public class UIAnchor : MonoBehaviour
{
	public Vector2 pixelOffset;
}

public class UIButtonScale : MonoBehaviour
{
	public Vector3 hover = new Vector3(1.1f, 1.1f, 1.1f);
	public Vector3 MScale;
}

public class UICamera : MonoBehaviour
{
	public static bool inputHasFocus => false;
}

public class UIDraggablePanel : MonoBehaviour
{
	public void ResetPosition() { }
}

public class UISlider : MonoBehaviour
{
	public float value { get; set; }
}

public class UIPopupList : MonoBehaviour
{
	public static UIPopupList current;
	public List<string> items = new List<string>();
	public List<EventDelegate> onChange = new List<EventDelegate>();
	string mValue;

	// As in NGUI, a new value raises onChange with current set to this list.
	public string value
	{
		get => mValue;
		set
		{
			if (mValue == value) return;
			mValue = value;
			UIPopupList old = current;
			current = this;
			EventDelegate.Execute(onChange);
			current = old;
		}
	}
}
