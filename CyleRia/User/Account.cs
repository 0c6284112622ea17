using System;
using Newtonsoft.Json;
using CyleRia.Api.Requests;
using Utilizr;
using Utilizr.Conversion;

namespace CyleRia.User
{
	/// <summary>
	/// The account's plan as the account API last gave it, saved as Account.json in the data
	/// folder. Every check below is computed from the plan's dates at the time it is read.
	/// </summary>
	public class Account : Loadable<Account>
	{
		public GetPlanResponse Plan { get; set; } = new GetPlanResponse();

		/// <summary>
		/// When this device first logged in, UTC.
		/// </summary>
		public DateTime Installed { get; set; }

		[JsonIgnore]
		public string PlanName => Plan.name;

		/// <summary>
		/// UTC; DateTime.MinValue when the plan does not expire.
		/// </summary>
		[JsonIgnore]
		public DateTime PlanExpires => Plan.expires > 0 ? Plan.expires.ToDateTime(DateTimeKind.Utc) : DateTime.MinValue;

		[JsonIgnore]
		public bool IsPaid => Plan.type == GetPlanResponse.PAID;

		[JsonIgnore]
		public bool IsFreeScanTrial => Plan.type == GetPlanResponse.FREE;

		[JsonIgnore]
		public bool IsEvaluationTrial => Plan.type == GetPlanResponse.EVALUATION;

		[JsonIgnore]
		public bool IsFreeOrEvaluation => IsFreeScanTrial || IsEvaluationTrial;

		[JsonIgnore]
		public bool IsExpired => Plan.expires > 0 && PlanExpires <= DateTime.UtcNow;

		[JsonIgnore]
		public bool IsExpiredEvaluation => IsEvaluationTrial && IsExpired;

		[JsonIgnore]
		public bool IsExpiredPaidUser => IsPaid && IsExpired;

		[JsonIgnore]
		public bool IsExpiredEvaluationOver60Days => IsExpiredEvaluation && PlanExpires.AddDays(60) <= DateTime.UtcNow;

		[JsonIgnore]
		public bool IsFreeAccountOver60Days => IsFreeScanTrial && Installed.AddDays(60) <= DateTime.UtcNow;

		/// <summary>
		/// Whole days left before the plan expires (6.5 days gives 6), negative once expired, 0
		/// when it does not expire.
		/// </summary>
		[JsonIgnore]
		public int DaysUntilExpiry => Plan.expires > 0 ? (int)Math.Floor((PlanExpires - DateTime.UtcNow).TotalDays) : 0;

		[JsonIgnore]
		public int EvaluationLength => Plan.evaluation_length;

		[JsonIgnore]
		public int FreeScanGracePeriodHours => Plan.free_scan_grace_period_hours;

		/// <summary>
		/// A free account may clean for FreeScanGracePeriodHours after it was installed.
		/// </summary>
		[JsonIgnore]
		public bool FreeScanGracePeriodExpired => IsFreeScanTrial && Installed.AddHours(FreeScanGracePeriodHours) <= DateTime.UtcNow;

		/// <summary>
		/// An expired evaluation may still clean for the plan's evaluation grace hours after it
		/// expired.
		/// </summary>
		[JsonIgnore]
		public bool EvaluationTrialGracePeriodExpired => IsExpiredEvaluation && PlanExpires.AddHours(Plan.evaluation_grace_period_hours) <= DateTime.UtcNow;

		[JsonIgnore]
		public bool IsChildAccount => Plan.child;

		[JsonIgnore]
		public bool PreRenewalEligible => Plan.pre_renewal_eligible;

		/// <summary>
		/// Percent.
		/// </summary>
		[JsonIgnore]
		public int PreRenewalDiscount => Plan.pre_renewal_discount;

		[JsonIgnore]
		public int NotificationId => Plan.notification_id;

		[JsonIgnore]
		public bool HasVpn => HasAddon("vpn");

		[JsonIgnore]
		public bool HasVpnAndNotExpired => HasVpn && !VpnUpsellExpired;

		[JsonIgnore]
		public bool VpnUpsellExpired => AddonExpired("vpn");

		[JsonIgnore]
		public bool HasAdBlock => HasAddon("adblock");

		[JsonIgnore]
		public bool AdBlockUpsellExpired => AddonExpired("adblock");

		[JsonIgnore]
		public bool HasPwdVault => HasAddon("pwdvault");

		[JsonIgnore]
		public bool PwdVaultUpsellExpired => AddonExpired("pwdvault");

		[JsonIgnore]
		public bool HasIdProtect => HasAddon("idprotect");

		[JsonIgnore]
		public bool IdProtectUpsellExpired => AddonExpired("idprotect");

		private bool HasAddon(string name)
		{
			return Plan.addons != null && Plan.addons.ContainsKey(name);
		}

		private bool AddonExpired(string name)
		{
			return HasAddon(name) && Plan.addons[name] > 0 && Plan.addons[name].ToDateTime(DateTimeKind.Utc) <= DateTime.UtcNow;
		}
	}
}
