namespace CyleRia.Api.Requests
{
	/// <summary>
	/// The signed-in user. The location is where the API places the user's address, when it can.
	/// </summary>
	public class GetUserResponse
	{
		public string email { get; set; }
		public string name { get; set; }
		public bool valid_email { get; set; }
		public double? latitude { get; set; }
		public double? longitude { get; set; }

		/// <summary>
		/// When this device first logged in, Unix seconds.
		/// </summary>
		public long installed { get; set; }
	}
}
