/*
 * Counts down to a target time, redrawing the remaining time as text on each UpdateCountdown and
 * passing every tick and the end to one stored callable; SetTargetTime shows the timer, and it
 * hides itself once the end has passed.
 */
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class JTimer : JDynamicText {

	public bool use_hours_ = false;
	private ICallable finished_callback_;
	private System.DateTime end_time_;

	public virtual void SetTargetTime(System.DateTime dt)
	{
		end_time_ = dt;
		
		if (visible_)
			UpdateCountdown(0.0f);
		
		set_visible(true);
	}
	
	public override void Refresh()
	{
		set_visible(false);
	}
	
	public override void SetCallback(ICallable ic)
	{
		finished_callback_ = ic;
	}
	
	public void SetOnFinished(ICallable ic)
	{
		SetCallback(ic);
	}

	/// <summary>
	/// Hides the timer, so it counts no more and calls back no more.
	/// </summary>
	public virtual void StopTimer()
	{
		set_visible(false);
	}

	public override void UpdateCountdown(float dt)
	{
		System.TimeSpan timer = end_time_ - System.DateTime.Now;
		
		string time_string = null;
		
		// Once past the end it shows zero, hides and sends (0, true); before that it sends the
		// seconds component left and false.
		if (end_time_ < System.DateTime.Now)
		{
			timer = System.DateTime.Now - System.DateTime.Now;
			
			set_visible(false);
			
			if (finished_callback_ != null)
				finished_callback_.Call(new object[] {0, true});
		}
		else
		{
			if (finished_callback_ != null)
			    finished_callback_.Call(new object[] {timer.Seconds, false});
		}
		
		// The hours form folds days in, so 1 day 2:05:03 left shows 26:05:03.
		if (use_hours_)
			time_string = string.Format("{0}:{1:00}:{2:00}", (timer.Hours + timer.Days * 24), timer.Minutes, timer.Seconds);
		else
			time_string = string.Format("{0}:{1:00}", timer.Minutes, timer.Seconds);
		
		if (GetCode() != null && GetCode().Length > 0)
			SetCode(GetCode(), new string[] {time_string});
		else 
		    SetText(time_string);
	}
}
