using Utilizr;

namespace CyleRia.User
{
	/// <summary>
	/// Which add-ons the account can buy from within the app.
	/// </summary>
	public class AddonStatus
	{
		public static AddonStatus Instance { get; } = new AddonStatus();

		/// <summary>
		/// The add-on for an in-app purchase, or null when the account cannot buy it in the app:
		/// only a paid, unexpired account of its own (not a family member's) buys add-ons, and only
		/// ones it does not hold yet. The add-on's name is its plan code.
		/// </summary>
		public Addon GetAddonWithInAppPurchaseChecks(string planCode)
		{
			Account account = Loadable<Account>.Instance;

			if (!account.IsPaid || account.IsExpired || account.IsChildAccount)
				return null;

			if (account.Plan.addons != null && account.Plan.addons.ContainsKey(planCode))
				return null;

			return new Addon(planCode, planCode);
		}
	}
}
