/*
 * Switches a JSprite on the same object to the sprite for the current language at Start and
 * whenever ApplyLanguage is called.
 */
using System;
using UnityEngine;
using Boo.Lang;
using Core;

// muitlanguage suport für einfache sprites (die werden beim start abgefragt)
[ExecuteInEditMode, Serializable]
public class MultilanguageSupport : MonoBehaviour
{
	public JSprite jsprite_;
	
	public MultilanguageSupport()
	{
		
	}
	
	public virtual void Awake()
	{
		jsprite_ = GetComponent<JSprite>();
	}
	
	public virtual void Start()
	{
		string local = Localizer.instance().current_local;
		
		if (jsprite_ != null)
			ApplyLanguage(local);
	}
	
	// bekommt lokalisation benachrichtigung
	public virtual void ApplyLanguage(string local)
	{
		// falls spriteobj
		if (jsprite_ != null)
		{
			string real_name = jsprite_.GetCurrentSprite().name;
			// The name is cut after its last underscore and the language appended: button_de with
			// local fr tries button_fr, then button_en.
			real_name = real_name.Substring (0, real_name.LastIndexOf('_')+1);
			
			if (!jsprite_.TrySetSprite(real_name+local))
				jsprite_.TrySetSprite(real_name+"en");
		}
	}

	public virtual void ResetLanguage()
	{
		
	}
}
