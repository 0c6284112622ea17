using Utilizr;

namespace CyleRia.User
{
	/// <summary>
	/// The identity protection state of the account, saved as IdProtectStatus.json in the data
	/// folder; not eligible until the identity service says otherwise.
	/// </summary>
	public class IdProtectStatus : Loadable<IdProtectStatus>
	{
		public Experian ExperianData { get; set; } = new Experian();

		public class Experian
		{
			public bool UserEligible { get; set; }
		}
	}
}
