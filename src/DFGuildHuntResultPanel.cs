using Boo.Lang;

/// <summary>
/// The result panel of a guild hunt: shown with a callable that a click on it calls once, hiding it.
/// </summary>
[System.Serializable]
public class DFGuildHuntResultPanel : JObject
{
	private ICallable closeCallable;

	public virtual void ShowResult(ICallable onClose)
	{
		closeCallable = onClose;
		SetActive(true);
	}

	public void __n9eef1d31f476d5414aeb8817(ICallable onClose)
	{
		ShowResult(onClose);
	}

	public override void OnClick()
	{
		base.OnClick();
		ICallable callable = closeCallable;
		closeCallable = null;
		SetActive(false);
		if (callable != null)
			callable.Call(new object[0]);
	}
}
