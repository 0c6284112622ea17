namespace CyleRia.User
{
	/// <summary>
	/// The codes of the add-ons a plan can carry, as the keys of the plan's addons.
	/// </summary>
	public static class PlanCodes
	{
		public const string Vpn = "vpn";
		public const string PwdVault = "pwdvault";
	}
}
