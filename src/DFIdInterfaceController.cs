/// <summary>
/// A button that shows a text entered through the overlay's code input, split over three text
/// lines. Initialize finds the three line objects, registers the click handler and loads the
/// default text. A click opens the code input, whose result reaches OnTextChanged. OnTextChanged
/// stores the text, redraws the lines and then calls the callback given to SetCallback.
/// </summary>
[System.Serializable]
public class DFIdInterfaceController : DFButton2
{
	private JDynamicText firstLine;
	private JDynamicText secondLine;
	private JDynamicText thirdLine;
	private string text;
	private Boo.Lang.ICallable clickCallback;
	private Boo.Lang.ICallable changeCallback;

	public override void Initialize()
	{
		firstLine = (JDynamicText)__n25537ca1b3e6d7e7066c7690(Core.ScriptLoader.cda(163868));
		secondLine = (JDynamicText)__n25537ca1b3e6d7e7066c7690(Core.ScriptLoader.cda(163919));
		thirdLine = (JDynamicText)__n25537ca1b3e6d7e7066c7690(Core.ScriptLoader.cda(163970));
		__n92eba72bd612cf1d4846597b((Boo.Lang.ICallable)new CompilerGenerated.VoidCallback(this.OnButtonClicked));
		text = GetDefaultText();
	}

	public virtual void ResetText()
	{
		text = string.Empty;
		RefreshLines();
	}

	public override string GetText()
	{
		return text;
	}

	public virtual void __n26e7f98cfafee5b213726e22()
	{
		text = string.Empty;
	}

	public virtual string GetDefaultText()
	{
		return string.Empty;
	}

	private void OnButtonClicked()
	{
		DFOverlay.GetInstance().ShowCodeInput((Boo.Lang.ICallable)new CompilerGenerated.RegisterWrapper(this.OnTextChanged));
	}

	private void RefreshLines()
	{
		// Each line shows a piece at a preset offset and length; Min keeps each Substring inside
		// the text, and a line whose offset lies past the text gets an empty string.
		firstLine.SetText(text.Substring(Core.AssemblyLoader.ccv(127719), UnityEngine.Mathf.Min(Core.AssemblyLoader.ccv(127723), text.Length)));
		if (text.Length > Core.AssemblyLoader.ccv(127727))
			secondLine.SetText(text.Substring(Core.AssemblyLoader.ccv(127731), UnityEngine.Mathf.Min(Core.AssemblyLoader.ccv(127735), text.Length - Core.AssemblyLoader.ccv(127739))));
		else
			secondLine.SetText(string.Empty);
		if (text.Length > Core.AssemblyLoader.ccv(127743))
			thirdLine.SetText(text.Substring(Core.AssemblyLoader.ccv(127747), UnityEngine.Mathf.Min(Core.AssemblyLoader.ccv(127751), text.Length - Core.AssemblyLoader.ccv(127755))));
		else
			thirdLine.SetText(string.Empty);
	}

	public override void SetCallback(Boo.Lang.ICallable callback)
	{
		changeCallback = callback;
	}

	internal void OnTextChanged(string value)
	{
		text = value;
		RefreshLines();
		// Called only when a callback was set, with an argument array of preset length.
		if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator((object)changeCallback, (object)null))
		{
			changeCallback.Call(new object[Core.AssemblyLoader.ccv(127759)]);
		}
	}
}
