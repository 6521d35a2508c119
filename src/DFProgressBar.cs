/// <summary>
/// The progress bar of a dungeon run: the share (0 to 1) of the run done so far, shown by the
/// gauge among its children.
/// </summary>
[System.Serializable]
public class DFProgressBar : JObject
{
	public virtual void SetProgress(float value)
	{
		if (cChildren != null)
			for (int i = 0; i < cChildren.Count; i++)
				if (cChildren[i] is JMeter)
					((JMeter)cChildren[i]).SetValue(value, 0f);
	}

	public void __ne8fbc046b37b15f6f6b27470(float value)
	{
		SetProgress(value);
	}
}
