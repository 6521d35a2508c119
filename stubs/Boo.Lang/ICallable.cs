// Stand-in for the Boo language runtime's Boo.Lang.ICallable (not served by NuGet): something that can be called with an argument list.
namespace Boo.Lang
{
	public interface ICallable
	{
		object Call(object[] args);
	}
}
