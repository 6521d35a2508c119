/*
 * Shows a message in a notice panel and animates it. BindControls must run before ShowNotice,
 * because it records the shared instance and finds the content object, background, header and
 * content text that ShowNotice reads. ShowNotice sizes the background from the header text and
 * sets the message. It then picks one of two tween chains by comparing the message's text width
 * with the content width. For longer text the chain runs ExpandMessage, then RevealText, then
 * OnCollapsed, and each step starts from the previous tween's completion callback.
 */
using System;
using CompilerGenerated;
using Core;
using UnityEngine;

[Serializable]
public class DFNoticePanel : JObject
{
	[NonSerialized]
	public static DFNoticePanel instance_;

	private DFLobbyMaster _lobby;

	private JObject _notice_content;

	private JSlicedSprite _notice_background;

	private JDynamicText _notice_header;

	private JDynamicText _notice_content_text;

	private bool _contents_visible;

	public DFNoticePanel()
	{
	}

	static DFNoticePanel()
	{
	}

	public static DFNoticePanel GetInstance()
	{
		return instance_;
	}

	public override void BindControls()
	{
		if (instance_ == null)
		{
			instance_ = this;
		}
		_notice_content = __nf2b7ac36c085b4414e994c3a("NoticeContent");
		_notice_background = (JSlicedSprite)_notice_content.__n25537ca1b3e6d7e7066c7690("NoticeBackground");
		_notice_header = (JDynamicText)_notice_background.__nf2b7ac36c085b4414e994c3a("Header");
		_notice_content_text = (JDynamicText)_notice_content.__n25537ca1b3e6d7e7066c7690("Content");
		_contents_visible = false;
	}

	public virtual void ShowNotice(string message)
	{
		Vector2 vector = _notice_header.GetTextSize();
		Vector4 vector2 = _notice_background.__n91f2c23bfd965fd6fbf8c7b3();
		// The background width becomes the header text width plus 10, so a 120-wide header gives
		// 130. It is read before SetText, so it follows the header and not the message.
		vector2.z = vector.x + 10;
		_notice_background.__n0ce3940bebf2b22a5d2108ec(vector2);
		if (!__n421dd6c30feb9149b349ae67())
		{
			_notice_content.__na5d1bfc41f7c667e3904d7c6(900f);
			__naa885d1d2fc9879a4af1d726(true);
		}
		_notice_content_text.SetText(message);
		vector = _notice_content_text.GetTextSize();
		Vector2 vector3 = _notice_content.__nabaf3907d9d8ae0f0abff3e5();
		_notice_content_text.__n9883f0e5243f679c63323ba7(new Vector4(20, 30, 560, 30));
		_notice_content_text.__n7f5465b4bea12e7c94f8ff2e();
		_notice_content.__n7f5465b4bea12e7c94f8ff2e();
		// Text wider than the content takes the long chain. The tween target width is 20 times the
		// text width and its second argument is width / 25, so a 500-wide text gives 20. Shorter
		// text fades the content toward 1 and ends in OnSlideOutDone.
		if (vector.x > vector3.x)
		{
			_notice_content_text.__ncde0a477c1bd5d1169068fae(new TintTween(new Vector4(20, 30, 20f * vector.x, 960), vector.x / 25f), 1f, true, new VoidCallback(ExpandMessage));
		}
		else
		{
			_notice_content.__ncde0a477c1bd5d1169068fae(new FadeTween(_notice_content.__nc3cc23dd4a7202e19f344b6a(), 1, 1f), 1f, true, new VoidCallback(OnSlideOutDone));
		}
		// Both branches also start this callback-free fade on the content.
		_notice_content.__ncde0a477c1bd5d1169068fae(new FadeTween(_notice_content.__nc3cc23dd4a7202e19f344b6a(), 1, 1f));
	}

	public virtual void SetPanelActive()
	{
		__naa885d1d2fc9879a4af1d726(true);
	}

	private void FadeOut()
	{
		_notice_content.__ncde0a477c1bd5d1169068fae(new FadeTween(_notice_content.__nc3cc23dd4a7202e19f344b6a(), 0f, 1f), 10f, true, new VoidCallback(OnFadeDone));
	}

	internal void ExpandMessage()
	{
		_notice_content_text.__n9883f0e5243f679c63323ba7(new Vector4(20, 30, 560, 30));
		// The text size is read again after the reset above. For a 100-wide text the target is
		// 2000 and the second argument is 80.
		_notice_content_text.__ncde0a477c1bd5d1169068fae(new TintTween(new Vector4(20, 30, 20f * _notice_content_text.GetTextSize().x, 960), 20f * _notice_content_text.GetTextSize().x / 25f), 1f, true, new VoidCallback(RevealText));
	}

	internal void RevealText()
	{
		// This is the step before OnCollapsed: it fades the content toward 0, with 10f as its
		// second argument.
		_notice_content.__ncde0a477c1bd5d1169068fae(new FadeTween(_notice_content.__nc3cc23dd4a7202e19f344b6a(), 0, 1f), 10f, true, new VoidCallback(OnCollapsed));
	}

	internal void OnCollapsed()
	{
		__naa885d1d2fc9879a4af1d726(true);
	}

	internal void OnSlideOutDone()
	{
		__naa885d1d2fc9879a4af1d726(true);
	}

	internal void OnFadeDone()
	{
		__naa885d1d2fc9879a4af1d726(true);
	}
}
