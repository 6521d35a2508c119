/*
 * Collects typed characters while capture mode is on and reports them to a callable. Each Update
 * walks this frame's Input.inputString. Letters, digits and whitespace are appended up to the
 * length limit, and each addition is reported as (text, false, false). One end character reports
 * (text, true, false), and two others report (text, false, true); both turn capture mode off.
 * StartCapture and StartCaptureAlt differ only in whether those two others end capture.
 */
using System;
using System.Collections;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class GUIKeyboardCatcher : MonoBehaviour
{
	private bool isCatchMode;

	private string caughtText;

	private ICallable callback;

	private int maxTextLength;

	private bool ignoreEnter;

	public GUIKeyboardCatcher()
	{
		caughtText = string.Empty;
		maxTextLength = 255;
	}

	public virtual void StartCapture(int maxTextLength, ICallable callback)
	{
		caughtText = string.Empty;
		isCatchMode = true;
		this.callback = callback;
		this.maxTextLength = maxTextLength;
		ignoreEnter = false;
	}

	public virtual void StartCaptureAlt(int maxTextLength, ICallable callback)
	{
		caughtText = string.Empty;
		isCatchMode = true;
		this.callback = callback;
		this.maxTextLength = maxTextLength;
		// With this set, the two other end characters take the ordinary path, where they are kept
		// only if they are letters, digits or whitespace.
		ignoreEnter = true;
	}

	public virtual void StopCapture()
	{
		caughtText = string.Empty;
		isCatchMode = false;
		callback = (ICallable)null;
	}

	public virtual void SetText(string text)
	{
		caughtText = text;
	}

	public virtual void Update()
	{
		if (!isCatchMode)
		{
		}
		else
		{
			char c;
			IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(Input.inputString);
			while (enumerator.MoveNext())
			{
				c = RuntimeServices.UnboxChar(enumerator.Current);
				if (c == Core.ScriptLoader.cda(1)[0])
				{
					if (callback != null)
					{
						ICallable obj = callback;
						object[] array = new object[3] { caughtText, true, false };
						obj.Call(array);
					}
					isCatchMode = false;
				}
				else
				{
					if (!ignoreEnter && ((c == Core.ScriptLoader.cda(4)[0]) || (c == Core.ScriptLoader.cda(7)[0])))
					{
						if (callback != null)
						{
							ICallable obj2 = callback;
							object[] array2 = new object[3];
							array2[0] = caughtText;
							array2[1] = false;
							array2[2] = true;
							obj2.Call(array2);
						}
						isCatchMode = false;
						continue;
					}
					// Once the limit is reached, the break drops the rest of this frame's input,
					// including any end characters after it.
					if (caughtText.Length >= maxTextLength)
					{
						break;
					}
					if (char.IsDigit(c) || char.IsLetter(c) || char.IsWhiteSpace(c))
					{
						caughtText = caughtText + c;
						UnityRuntimeServices.Update(enumerator, c);
						if (callback != null)
						{
							ICallable obj3 = callback;
							object[] array3 = new object[3];
							array3[0] = caughtText;
							array3[1] = false;
							array3[2] = false;
							obj3.Call(array3);
						}
					}
				}
			}
		}
	}
}
