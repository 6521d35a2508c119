using Core;

/// <summary>
/// The bottom panel of a battle (the skill bar), bound to the dungeon and the board master. It
/// keeps the layout for the kind of run (stage, timed offer, challenge, boss), whether its skills
/// take input, the autoplay flag, whether the stage is locked, and its gauge.
/// </summary>
[System.Serializable]
public class DFBottom : JObject
{
	public enum Layout { Stage, Offer, Challenge, Boss }

	private DFDungeonMaster dungeonMaster;
	private DFBoardMaster boardMaster;
	private Layout layout;
	private bool autoplay;
	private bool locked;
	private float gauge;
	private int combo;
	private int stock;

	public virtual void SetDungeonMaster(DFDungeonMaster master)
	{
		dungeonMaster = master;
	}

	public void __n31bf9e1978b6a90511a0b7c3(DFDungeonMaster master)
	{
		SetDungeonMaster(master);
	}

	public override void SetBoardMaster(DFBoardMaster master)
	{
		boardMaster = master;
	}

	/// <summary>
	/// Back to the state of a new run: tweens stop, skills take no input, autoplay is off.
	/// </summary>
	public virtual void ResetPanel()
	{
		StopAnimation();
		SetSkillsEnabled(false);
		autoplay = false;
		locked = false;
		layout = Layout.Stage;
	}

	public void __n5ef358b2b0d9ec7733f53e68()
	{
		ResetPanel();
	}

	public virtual void ClearGauge()
	{
		gauge = 0f;
	}

	public new void __nccbc7e295b64b8522d1a9776()
	{
		ClearGauge();
	}

	public virtual void ClearCombo()
	{
		combo = 0;
	}

	public void __n21b307391d037faa2db9418c()
	{
		ClearCombo();
	}

	public virtual void ClearStock()
	{
		stock = 0;
	}

	public void __n38b8bc5c86db41a80615b2f4()
	{
		ClearStock();
	}

	/// <summary>
	/// Lets the skill bar and its skills take presses, or not.
	/// </summary>
	public virtual void SetSkillsEnabled(bool value)
	{
		SetTouchEnabled(value);
	}

	public void __n4b84350f693b6609a1fcf87e(bool value)
	{
		SetSkillsEnabled(value);
	}

	public virtual void SetAutoplay(bool value)
	{
		autoplay = value;
	}

	public void __nfe1c811e922813a94675d5a8(bool value)
	{
		SetAutoplay(value);
	}

	public override void SetLocked(bool value)
	{
		locked = value;
	}

	public void __n4194a5dedabc2c8d12aefadf(bool value)
	{
		SetLocked(value);
	}

	/// <summary>
	/// Refreshes the skill bar from what it holds.
	/// </summary>
	public virtual void RefreshSkills()
	{
		Refresh();
	}

	public void __n67294d0eff78c6dbf4ae9157()
	{
		RefreshSkills();
	}

	public virtual void SetLayout(Layout value)
	{
		layout = value;
	}

	public void __n8c24f6eb9292be470d9c849e()
	{
		SetLayout(Layout.Stage);
	}

	public void __nac80478fc27a2d8588cea3d7()
	{
		SetLayout(Layout.Offer);
	}

	public void __nc979d5f872609b04c5d8f05f()
	{
		SetLayout(Layout.Challenge);
	}

	/// <summary>
	/// Shows the panel laid out for a boss fight.
	/// </summary>
	public virtual void ShowForBoss()
	{
		SetLayout(Layout.Boss);
		SetActive(true);
	}

	public void __n17564af7f02d007fde572f14()
	{
		ShowForBoss();
	}

	public override void Show()
	{
		SetActive(true);
	}

	public void __n1b696403d8982756c236afbc()
	{
		Show();
	}

	/// <summary>
	/// Draws attention to the panel: it fades in from half alpha over duration seconds.
	/// </summary>
	public virtual void Pulse(float duration)
	{
		PlayAnimation(new FadeTween(0.5f, 1f, duration));
	}

	public void __n39cc92c170c478c2de707cba(float duration)
	{
		Pulse(duration);
	}
}
