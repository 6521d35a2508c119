using System.Collections.Generic;
using Boo.Lang;
using Core;

/// <summary>
/// The small party picker the lobby lends to the stage screens. A screen opens it with the section
/// to show and the actions for its buttons, and closes it when its flow is left. The squad picked
/// in it is read back by the screens.
/// </summary>
[System.Serializable]
public class DFMiniPartyPanel : JObject
{
	private Dictionary<string, ICallable> actions_ = new Dictionary<string, ICallable>();
	private int current_index_;
	private string run_type_;
	private int price_;
	private int miss_rate_;
	private int usable_count_;
	private ICallable on_auto_;
	private ICallable on_amount_;
	private ICallable on_cancel_;
	private ICallable on_picked_;

	/// <summary>
	/// Shows the panel and plays the section of this name.
	/// </summary>
	public virtual void Open(string section)
	{
		StopAnimation();
		SetActive(true);
		if (section != null)
			PlayAnimation(new Message(section));
	}

	public void __n57a811f1ed181bb2fd2786c1(string section)
	{
		Open(section);
	}

	/// <summary>
	/// Opens the panel with the action its button of this name runs.
	/// </summary>
	public virtual void AddButtonHandler(string section, ICallable action)
	{
		actions_[section] = action;
		Open(section);
	}

	public virtual void SetConfirmAction(string section, ICallable action)
	{
		AddButtonHandler(section, action);
	}

	/// <summary>
	/// Opens the panel for a run of this type, confirm starting it.
	/// </summary>
	public void __nddc33e37775dda87f02e504e(string section, ICallable onConfirm, string runType)
	{
		run_type_ = runType;
		AddButtonHandler(section, onConfirm);
	}

	/// <summary>
	/// Opens the panel as the helper picker of a paid entry: its price, miss rate and usable count,
	/// and the callbacks for auto pick, a chosen amount, cancel and a picked amount.
	/// </summary>
	public void __n50cff72c8e550546d661ec23(int price, int missRate, int usableCount, string section, ICallable onAuto, ICallable onAmount, ICallable onCancel, ICallable onPicked)
	{
		price_ = price;
		miss_rate_ = missRate;
		usable_count_ = usableCount;
		on_auto_ = onAuto;
		on_amount_ = onAmount;
		on_cancel_ = onCancel;
		on_picked_ = onPicked;
		Open(section);
	}

	public void __n5b0c964725be1293c4c096a5(int price, int missRate, int usableCount, string section, ICallable onAuto, ICallable onAmount, ICallable onCancel, ICallable onPicked)
	{
		__n50cff72c8e550546d661ec23(price, missRate, usableCount, section, onAuto, onAmount, onCancel, onPicked);
	}

	/// <summary>
	/// Runs the action registered for the button of this name; an unknown name or a closing
	/// message hides the panel.
	/// </summary>
	public override void HandleAction(string section)
	{
		ICallable action;
		if (section != null && actions_.TryGetValue(section, out action) && action != null)
			action.Call(new object[0]);
		else
			OnClosed(section);
	}

	/// <summary>
	/// Hides the panel; the button of this name loses its action.
	/// </summary>
	public virtual void OnClosed(string section)
	{
		if (section != null)
			actions_.Remove(section);
		StopAnimation();
		SetActive(false);
	}

	public new void __n5ef358b2b0d9ec7733f53e68(string section)
	{
		OnClosed(section);
	}

	/// <summary>
	/// The squad picked in the panel, 0 until one is picked; one pick serves every mode.
	/// </summary>
	public virtual int GetSelectedIndex(string mode)
	{
		return current_index_;
	}

	public virtual int GetCurrentIndex()
	{
		return current_index_;
	}

	public int __n730cf5cef8fe9097fe1f450c()
	{
		return GetCurrentIndex();
	}

	/// <summary>
	/// Picks the squad of this index again once its run is over.
	/// </summary>
	public void __n09320d54661bf27727577dd2(int squadIndex)
	{
		current_index_ = squadIndex;
	}

	public void __nf622c8e6c553a3bb0d8dde86()
	{
		Refresh();
	}

	/// <summary>
	/// The text of a squad's tab: its number, counted from one.
	/// </summary>
	public virtual string GetTicketText(int squadIndex)
	{
		return (squadIndex + 1).ToString();
	}

	/// <summary>
	/// The player's party, which the picker edits.
	/// </summary>
	public virtual PlayerStats GetParty()
	{
		return GameSession.GetInstance().__ne52d9c508c502347344d8c07();
	}
}
