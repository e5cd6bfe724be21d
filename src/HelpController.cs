/*
 * Shows the help view and reports when it closes. Create instantiates the prefab and stores the
 * callback in a static field, so a later Create replaces it. Awake binds the view's close action
 * to Close, which waits 0.2 s before Back removes the controller and calls the stored callback.
 */
using UnityEngine;

public class HelpController : AbstractController
{
	static UIEventListener.VoidDelegate delOnBack;
	HelpView helpView;

	void Awake()
	{
		helpView = this.GetComponent<HelpView>();
		helpView.delBack = this.Close;
	}

	public override void Back(GameObject button)
	{
		Remove();

		if (delOnBack != null)
			delOnBack(null);
	}

	void Close(GameObject obj)
	{
		this.Invoke("CloseInvoke", 0.2f);
	}

	protected void CloseInvoke()
	{
		// Back runs the handler once when it is set.
		Back(null);
	}

	public static AbstractController Create(UIEventListener.VoidDelegate delOnBack)
	{
		GameObject handle = (GameObject) GameObject.Instantiate(Resources.Load("Prefab/View/ViewHelp"));

		// The callback is stored after Instantiate has already run Awake; this is fine, because it
		// is read only in Back.
		Init(delOnBack);
		return handle.GetComponent<HelpController>();
	}

	private static void Init(UIEventListener.VoidDelegate del)
	{

		delOnBack = del;
	}

	private void Start()
	{
	}
}
