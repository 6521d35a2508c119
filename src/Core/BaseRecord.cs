/*
 * Empty serializable base class that ItemRecord and LevelRecord derive from.
 */
namespace Core
{

[System.Serializable]
public class BaseRecord
{
	public BaseRecord()
	{
	}
}

}
