/// <summary>
/// Serializable JObject subclass with no members of its own.
/// </summary>
[System.Serializable]
public class DFInGameTutorial : JObject
{
}
