/// <summary>
/// The chest on the board; it is only shown and hidden.
/// </summary>
[System.Serializable]
public class DFChest : JObject
{
}
