using System;

/// <summary>
/// The event banner beside the lobby header. The lobby places, tints and binds it; its label, picture and title are children from the scene.
/// </summary>
[Serializable]
public class DFEventPanel : JObject
{
}
