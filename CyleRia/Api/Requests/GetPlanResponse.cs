using System.Collections.Generic;

namespace CyleRia.Api.Requests
{
	/// <summary>
	/// The user's plan. Times are Unix seconds; 0 means none. A new plan is free and unpaid.
	/// </summary>
	public class GetPlanResponse
	{
		public const string FREE = "free";
		public const string EVALUATION = "evaluation";
		public const string PAID = "paid";

		public string name { get; set; } = "Free";

		/// <summary>
		/// <see cref="FREE"/>, <see cref="EVALUATION"/> or <see cref="PAID"/>.
		/// </summary>
		public string type { get; set; } = FREE;
		public long expires { get; set; }

		/// <summary>
		/// Days of evaluation a free account may start; 0 when it may not.
		/// </summary>
		public int evaluation_length { get; set; }
		public int free_scan_grace_period_hours { get; set; }
		public int evaluation_grace_period_hours { get; set; }
		public bool child { get; set; }
		public bool pre_renewal_eligible { get; set; }
		public int pre_renewal_discount { get; set; }
		public int notification_id { get; set; }

		/// <summary>
		/// Add-ons bought ("vpn", "adblock", "pwdvault", "idprotect") with their expiry.
		/// </summary>
		public Dictionary<string, long> addons { get; set; } = new Dictionary<string, long>();
	}
}
