namespace CyleRia.Api.Requests
{
	/// <summary>
	/// A released version of the app, handed to SharedDesktop's update handlers.
	/// </summary>
	public class VersionItem
	{
	}
}
