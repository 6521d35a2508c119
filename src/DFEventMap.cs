using System;

/// <summary>
/// The event map page of the lobby. It is bound to the lobby and opened and closed through the lobby's handler stack.
/// </summary>
[Serializable]
public class DFEventMap : JObject
{
}
