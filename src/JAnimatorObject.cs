/*
 * Gathers the MeshRenderers on the transforms in Cache into rendereres_, so SetRenderersEnabled
 * can show or hide them together. CollectRenderers has to run first to fill the list from Cache.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
[RequireComponent(typeof(UnityEngine.Animator))]
public class JAnimatorObject : JObject
{
	public List<MeshRenderer> rendereres_;

	public JAnimatorObject()
	{
	}

	public virtual void CollectRenderers()
	{
		// Each call starts a new list, so the list reflects Cache as it is at the time of the
		// call.
		rendereres_ = new List<MeshRenderer>();
		object current;
		Transform transform;
		GameObject gameObject;
		MeshRenderer component;
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(Cache);
		while (enumerator.MoveNext())
		{
			current = enumerator.Current;
			transform = current as Transform;
			UnityRuntimeServices.Update(enumerator, current);
			gameObject = ((Component)transform).gameObject;
			component = gameObject.GetComponent<MeshRenderer>();
			if ((UnityEngine.Object)component != (UnityEngine.Object)null)
			{
				rendereres_.Add(component);
			}
		}
	}

	public virtual void SetRenderersEnabled(bool enable)
	{
		for (int i = 0; i < rendereres_.Count; i++)
		{
			((Renderer)rendereres_[i]).enabled = enable;
		}
	}
}
