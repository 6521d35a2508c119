/// <summary>
/// A dust puff of the battle board, found in the scene under the dust root; the board hands the
/// set of them to its characters, which raise them as they move.
/// </summary>
public class DFCharacterDust : JObject
{
}
