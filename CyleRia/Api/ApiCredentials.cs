using Utilizr;

namespace CyleRia.Api
{
	/// <summary>
	/// The token the account API gave at login, as it gave it; empty when logged out. Saved as
	/// ApiCredentials.json in the data folder.
	/// </summary>
	public class ApiCredentials : Loadable<ApiCredentials>
	{
		public string EncryptedToken { get; set; }
	}
}
