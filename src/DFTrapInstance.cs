/// <summary>
/// A trap placed on the board; DFBoardMaster keeps them in a list that ResetState clears.
/// </summary>
public class DFTrapInstance
{
}
