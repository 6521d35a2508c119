using System;

/// <summary>
/// The account statistics page of the lobby. It is bound to the lobby and opened and closed through the lobby's handler stack.
/// </summary>
[Serializable]
public class DFAccountStatsPanel : JObject
{
}
