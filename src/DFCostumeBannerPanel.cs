using System;

/// <summary>
/// The costume banner of the lobby; it is only bound to the lobby.
/// </summary>
[Serializable]
public class DFCostumeBannerPanel : JObject
{
}
