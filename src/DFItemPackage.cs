/// <summary>
/// JObject subclass whose Initialize and Load do nothing here.
/// </summary>
[System.Serializable]
public class DFItemPackage : JObject
{
	public override void Initialize()
	{
	}

	public virtual void Load(System.Collections.Generic.Dictionary<string, object> data)
	{
	}
}
