namespace CyleRia.Api.Requests
{
	/// <summary>
	/// The newest released version of the app.
	/// </summary>
	public class GetVersionResponse
	{
		public VersionItem latest { get; set; }
	}
}
