namespace CyleRia.Api.Requests
{
	/// <summary>
	/// A released version of the app, handed to SharedDesktop's update handlers.
	/// </summary>
	public class VersionItem
	{
		public string version { get; set; }
		public string url { get; set; }
	}
}
